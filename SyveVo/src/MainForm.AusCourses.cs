/*
 * Fills five shared lookup tables in GlobalModule that map course names to numeric bit values, 208
 * names in all. The names are split by initial letter into A–C, D–J, K–N, O–S and T–Y, and within
 * each list the nth name added gets 2 raised to n − 1, so every name in a list owns one distinct
 * bit. Numbering restarts for every list, so the same value recurs across all five and means
 * something only together with the list it came from. Each run replaces all five lists with new
 * instances rather than adding to the existing ones.
 */
namespace SyveVo
{
  using DevExpress.XtraEditors;
  using System;
  using System.Collections;

  public partial class MainForm : XtraForm
  {
    /// <summary>
    /// Assign power-of-two bit values to the respective Australian track names, numbered afresh in each of five lists.
    /// </summary>
    private static void InitialiseAUSCourses()
    {
      // Each field gets a new, empty non-generic SortedList before any Add runs, so calling the
      // method a second time starts from scratch instead of throwing on duplicate keys. Code that
      // kept a reference to an earlier list still sees the old contents. SortedList keeps its
      // entries ordered by key using the default comparer, which for strings is a
      // culture-sensitive, case-sensitive comparison, and not by the order of the Add calls below.
      GlobalModule.ausCourses1 = new SortedList();
      GlobalModule.ausCourses2 = new SortedList();
      GlobalModule.ausCourses3 = new SortedList();
      GlobalModule.ausCourses4 = new SortedList();
      GlobalModule.ausCourses5 = new SortedList();
      // One counter is shared by all five lists and holds the power for the next name. The postfix
      // ++ inside each Add uses the current value first and then increments it, so the first name
      // added to a list gets Math.Pow(2, 0) = 1 and the counter is left at 1.
      int exponent = 0;
      // Math.Pow returns a double, so every stored value is a boxed double. A reader must unbox it
      // as double, for example (double)list[key], before converting it to an integer type.
      // Unboxing the object straight to long or int throws InvalidCastException.
      GlobalModule.ausCourses1.Add((object) "Albany", (object) Math.Pow(2.0, (double) exponent++));
      // The values double with each call: Albion Park gets 2, Albury 4, Alice Springs 8 and Ararat
      // 16. Each value is a single distinct bit, so any set of names from the same list adds up to
      // a unique total. For example, Albany plus Ararat gives 1 + 16 = 17, binary 10001, and no
      // other pair or group in this list gives 17.
      GlobalModule.ausCourses1.Add((object) "Albion Park", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Albury", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Alice Springs", (object) Math.Pow(2.0, (double) exponent++));
      // A name's value depends only on how many Adds come before it in this list, not on where
      // SortedList places the key. Inserting a new name above this line would move Ararat from 16
      // to 32, Armidale from 32 to 64 and Ascot from 64 to 128, and shift every later name the
      // same way. Totals built from the old values would then decode to different names.
      GlobalModule.ausCourses1.Add((object) "Ararat", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Armidale", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Ascot", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Avoca", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bacchus Marsh", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bairnsdale", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Balaklava", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Ballarat", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Ballina", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bankstown", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bathurst", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Beaudesert", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Belmont", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Benalla", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bendigo", (object) Math.Pow(2.0, (double) exponent++));
      // SortedList.Add throws ArgumentException when the key is already in that list. A repeated
      // name would therefore abort the method at that point, leaving the lists after it empty or
      // only partly filled. The same name may appear in two different lists without error.
      GlobalModule.ausCourses1.Add((object) "Blayney", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Boort", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bordertown", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bowraville", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Broken Hill", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Broome", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bulli", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bunbury", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Bundaberg", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Burnie", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Busselton", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Cairns", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Camperdown", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Canberra", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Canterbury", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Carnarvon", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Carrick", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Casino", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Casterton", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Caulfield", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Cessnock", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Charleville", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Charlton", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Clare", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Cobram", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Coffs Harbour", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Colac", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Coleraine", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Coolamon", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Coonabarabran", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Coonamble", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Cootamundra", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Corowa", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses1.Add((object) "Cowra", (object) Math.Pow(2.0, (double) exponent++));
      // Cranbourne is the 54th and last name in the first list, so it gets 2^53 =
      // 9007199254740992, the largest value this method produces. A double holds every power of
      // two in this range exactly. The value fits in a long but not in an int; in this list only
      // the first 31 names, up to 2^30, fit in a positive int.
      GlobalModule.ausCourses1.Add((object) "Cranbourne", (object) Math.Pow(2.0, (double) exponent++));
            // Resetting the counter restarts the numbering for the second list, so Dalby gets 1,
            // the same value Albany has in the first list. The two can be told apart only by which
            // list is consulted.
            exponent = 0;
            GlobalModule.ausCourses2.Add((object)"Dalby", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Darwin", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Deagon", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Devonport", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Donald", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Doomben", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Dubbo", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Dunkeld", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Eagle Farm", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Echuca", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Edenhope", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Emerald", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Eugowra", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Fairfield", (object)Math.Pow(2.0, (double)exponent++));
            // Flemington is the 15th name in this list, so the counter stands at 14 when it is
            // added and its value is 2^14 = 16384.
            GlobalModule.ausCourses2.Add((object)"Flemington", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Forbes", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gatton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gawler", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Geelong", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Geraldton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gilgandra", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Glen Innes", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Globe Derby", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gloucester Park", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gold Coast", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Goondiwindi", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gosford", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Goulburn", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Grafton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Griffith", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gunbower", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gundagai", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Gunnedah", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Halidon", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Hamilton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Hanging Rock", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Harvey", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Hawkesbury", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Hobart", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Horsham", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Innisfail", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Inverell", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses2.Add((object)"Ipswich", (object)Math.Pow(2.0, (double)exponent++));
            // Junee is the 44th and last name in the second list and gets 2^43 = 8796093022208.
            // The counter then reads 44, but the reset that follows discards it.
            GlobalModule.ausCourses2.Add((object)"Junee", (object)Math.Pow(2.0, (double)exponent++));
      // The third list also starts again at 1, with Kalgoorlie.
      exponent = 0;
      GlobalModule.ausCourses3.Add((object) "Kalgoorlie", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kangaroo Island", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kapunda", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kellerberrin", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kembla Grange", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kempsey", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kerang", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kilcoy", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kilmore", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Kyneton", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Launceston", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Leeton", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Lismore", (object) Math.Pow(2.0, (double) exponent++));
      GlobalModule.ausCourses3.Add((object) "Longford", (object) Math.Pow(2.0, (double) exponent++));
            GlobalModule.ausCourses3.Add((object)"Mackay", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Maitland", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Manangatang", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Maryborough", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Melton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Menangle", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mildura", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Moe", (object)Math.Pow(2.0, (double)exponent++));
            // Moonee Valley is the 23rd name here, counting through the K, L and earlier M names,
            // so its value is 2^22 = 4194304.
            GlobalModule.ausCourses3.Add((object)"Moonee Valley", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Moree", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mornington", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Morphettville", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mortlake", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Moruya", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mount Barker", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mount Gambier", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mount Isa", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Mudgee", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Murray Bridge", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Murtoa", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Murwillumbah", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Muswellbrook", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Naracoorte", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Narrabri", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Narrandera", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Narrogin", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Narromine", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Newcastle", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Northam", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses3.Add((object)"Nowra", (object)Math.Pow(2.0, (double)exponent++));
            // Nyah is the 45th name in the third list and closes it with 2^44 = 17592186044416.
            GlobalModule.ausCourses3.Add((object)"Nyah", (object)Math.Pow(2.0, (double)exponent++));
      // The fourth list restarts at 1 with Oakbank and holds 34 names, ending at Swan Hill with
      // 2^33 = 8589934592.
      exponent = 0;
      GlobalModule.ausCourses4.Add((object) "Oakbank", (object) Math.Pow(2.0, (double) exponent++));
            GlobalModule.ausCourses4.Add((object)"Orange", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Ouyen", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Pakenham", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Parkes", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Peak Hill", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Penola", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Penrith", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Pinjarra", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Port Augusta", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Port Hedland", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Port Lincoln", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Port Macquarie", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Port Pirie", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Queanbeyan", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Quirindi", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Randwick", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Redcliffe", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Rockhampton", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Roeborne", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Roma", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Rosehill", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Sale", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Sandown", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Sapphire Coast", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Scone", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Seymour", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Shepparton", (object)Math.Pow(2.0, (double)exponent++));
            // Keys are stored exactly as written, including spaces and the period here, and the
            // default string comparison is case-sensitive. A lookup must match that spelling. The
            // non-generic SortedList indexer returns null for a key that is not present rather
            // than throwing, and unboxing that null to double throws NullReferenceException.
            GlobalModule.ausCourses4.Add((object)"St. Arnaud", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Stawell", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Stony Creek", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Strathalbyn", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Sunshine Coast", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses4.Add((object)"Swan Hill", (object)Math.Pow(2.0, (double)exponent++));
      // The fifth list restarts at 1 with Tamworth and holds the remaining 31 names, from T to Y.
      exponent = 0;
      GlobalModule.ausCourses5.Add((object) "Tamworth", (object) Math.Pow(2.0, (double) exponent++));
            GlobalModule.ausCourses5.Add((object)"Taree", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Tatura", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Temora", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Terang", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Toodyay", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Toowoomba", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Townsville", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Traralgon", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Victor Harbor", (object)Math.Pow(2.0, (double)exponent++));
            // Wagga is the 11th name in this list, so its value is 2^10 = 1024.
            GlobalModule.ausCourses5.Add((object)"Wagga", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wagin", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Walcha", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wangaratta", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Warragul", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Warren", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Warrnambool", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Warwick", (object)Math.Pow(2.0, (double)exponent++));
            // Warwick and Warwick Farm are different strings, so both are kept as separate keys,
            // with bits 2^17 = 131072 and 2^18 = 262144.
            GlobalModule.ausCourses5.Add((object)"Warwick Farm", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wedderburn", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wellington", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Werribee", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"West Wyalong", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Whyalla", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wodonga", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Wyong", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Yarra Glen", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Yarra Valley", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"Yeppoon", (object)Math.Pow(2.0, (double)exponent++));
            GlobalModule.ausCourses5.Add((object)"York", (object)Math.Pow(2.0, (double)exponent++));
            // Young is the 31st and final name, so the counter leaves the method at 31 and the
            // largest value in this list is 2^30 = 1073741824. That value still fits in a positive
            // int, unlike the top values of the other four lists.
            GlobalModule.ausCourses5.Add((object)"Young", (object)Math.Pow(2.0, (double)exponent++));
    }
  }
}
