/*
 * Builds the lookup tables of course names and race distances that the rest of the form reads from
 * GlobalModule, mapping each name to a power of two stored as a double. Each initialiser replaces
 * its SortedList with a fresh one, then adds keys using a counter that starts at zero. The value
 * therefore records insertion order (first key 1, second 2, third 4 and so on), while the list
 * itself enumerates keys in sorted string order. The methods share no state except the
 * GlobalModule fields they assign and do not call each other, so they can run in any order, and
 * rerunning one rebuilds its table from scratch.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TBEInterfaces;
using DevExpress.XtraEditors;
using BitFactory.Logging;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using HtmlAgilityPack;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;

namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods
        /// <summary>
        /// Fills two New Zealand course tables rather than one, resetting the counter between them,
        /// so each table holds its own run of powers. nzCourses1 gets 33 keys valued 2^0 through
        /// 2^32 (Addington 1, Mt Harding 4294967296), and nzCourses2 gets 40 keys valued 2^0
        /// through 2^39.
        /// </summary>
        private static void InitialiseNZCourses()
        {
            // Post-increment means the first Add uses 2^0 = 1 and leaves index at 1, so the n-th
            // key added (counting from zero) gets 2^n.
            int index = 0;
            // Both lists are created before any Add. Because each call makes a new instance, a
            // second call does not hit the ArgumentException that SortedList.Add throws for a key
            // already present.
            GlobalModule.nzCourses1 = new SortedList();
            GlobalModule.nzCourses2 = new SortedList();
            // The value depends only on this line's position in the sequence, not on the key's
            // place in the sorted list. Inserting a new course above an existing line shifts every
            // later value up by one bit, while appending at the end of a block leaves existing
            // values unchanged.
            GlobalModule.nzCourses1.Add("Addington", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Alexandra Park", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Arawa Park", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Ascot Park", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Ashburton", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Avondale", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Awapuni", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Blenheim", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Cambridge", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Cromwell", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Dargaville", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Egmont", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Ellerslie", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Forbury Park", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Foxton", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Geraldine", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Gisborne", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Gore", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Greymouth", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Hastings", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Hatrick", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Hawera", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Hokitika", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Hutt Park", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Kaikoura", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Kumara", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Kurow", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Makaraka", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Manawatu", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Manukau", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Matamata", Math.Pow(2, index++));
            GlobalModule.nzCourses1.Add("Motukarara", Math.Pow(2, index++));
            // Last key of the first table: index is 32 here, giving 2^32, which is already beyond
            // the int range. Values have to be read back as double, the boxed type Math.Pow
            // produces, before any conversion, because unboxing straight to int or long throws
            // InvalidCastException.
            GlobalModule.nzCourses1.Add("Mt Harding", Math.Pow(2, index++));

            // Resetting the counter makes Oamaru 1 again, so the same number appears in both NZ
            // tables. A value identifies a course only together with knowing which of the two
            // tables it came from.
            index = 0;
            GlobalModule.nzCourses2.Add("Oamaru", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Omakau", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Omoto", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Otaki", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Paeroa", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Phar Lap", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Pukekohe", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Pukekura", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Rangiora", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Reefton", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Riccarton Park", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Richmond Park", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Riverton", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Rotorua", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Roxburgh", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Ruakaka", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Stratford", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Tauherenikau", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Taupo", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Tauranga", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Aroha", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Awamutu", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Kapua", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Kupenga", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Rapa", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Te Teko", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Thames", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Trentham", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waganui", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waitkouaiti", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waimate", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waipukurau", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Wairoa", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waterlea", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Waverley", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Westport", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Wingatui", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Winton", Math.Pow(2, index++));
            GlobalModule.nzCourses2.Add("Woodville", Math.Pow(2, index++));
            // Wyndham is the 40th key, at index 39, so its value is 2^39 = 549755813888.
            GlobalModule.nzCourses2.Add("Wyndham", Math.Pow(2, index++));
        }

        /// <summary>
        /// Three keys only: Jebel 1, Meydan 2, Nad Al Sheba 4, so the sum of any subset of them
        /// lies between 0 and 7.
        /// </summary>
        private static void InitialiseUAECourses()
        {
            int index = 0;
            // The new empty list is assigned to the GlobalModule field before the Adds run, so the
            // field already points at the replacement table while it is being filled.
            GlobalModule.uaeCourses = new SortedList();

            GlobalModule.uaeCourses.Add("Jebel", Math.Pow(2, index++));
            GlobalModule.uaeCourses.Add("Meydan", Math.Pow(2, index++));
            GlobalModule.uaeCourses.Add("Nad Al Sheba", Math.Pow(2, index++));
        }

        /// <summary>
        /// Builds the UK dog course table with 53 keys valued 2^0 to 2^52. The key is the full
        /// display string, so entries marked (n/a) must be looked up with that suffix included:
        /// ContainsKey("Catford") finds nothing, while "Catford (n/a)" does.
        /// </summary>
        private static void InitialiseUKDogCourses()
        {
            int index = 0;
            GlobalModule.ukDogCourses = new SortedList();

            // Only this first block is added in alphabetical order. The values follow this line
            // order, not the sorted order in which the list enumerates its keys.
            GlobalModule.ukDogCourses.Add("Belle Vue (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Brough Park (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Catford (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Coventry (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Crayford", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Doncaster", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Drumbo Park (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Hall Green (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Harlow", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Henlow", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Hove", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Hull (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Kinsley", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Mildenhall (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Milton Keynes (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Monmore", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Newcastle", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Nottingham", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Oxford", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Perry Barr", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Peterborough (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Poole (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Portsmouth (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Reading (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Romford", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Rye House (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Shawfield (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Sheffield", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Sittingbourne (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Stainforth (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Sunderland", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Swaffham (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Swindon", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Walthamstow (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Wimbledon (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Wisbech (n/a)", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Yarmouth", Math.Pow(2, index++));
            // From here keys are appended out of alphabetical order. Central Park is added 38th
            // and so gets 2^37 = 137438953472, even though the SortedList enumerates it between
            // Catford and Coventry.
            GlobalModule.ukDogCourses.Add("Central Park", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Mullingar", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Star Pelaw", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Suffolk Downs", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Towcester", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Cork Dg", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Limerick Dg", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Kilkenny", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Shelbourne Park", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Tralee Dogs", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Waterford", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Youghal", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Dundalk", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Lifford", Math.Pow(2, index++));
            GlobalModule.ukDogCourses.Add("Valley", Math.Pow(2, index++));
            // Dunstall Park is the 53rd key, at index 52, so its value is 2^52 = 4503599627370496.
            GlobalModule.ukDogCourses.Add("Dunstall Park", Math.Pow(2, index++));
        }

        /// <summary>
        /// Builds the Australian dog course table with 58 keys valued 2^0 to 2^57, the longest run
        /// in this file. As in the other tables, its values are distinct powers of two, so every
        /// subset of courses has its own sum.
        /// </summary>
        private static void InitialiseAUSDogCourses()
        {
            int index = 0;
            GlobalModule.ausDogCourses = new SortedList();

            // Albion Park takes bit 0 (value 1) and Angle Park bit 1 (value 2), and the
            // alphabetical block runs through Wentworth Park at index 50.
            GlobalModule.ausDogCourses.Add("Albion Park", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Angle Park", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Ballarat", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Bathurst", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Bendigo", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Birdsville (n/a)", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Bulli", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Cairns", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Canberra", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Cannington", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Casino", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Cranbourne", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Dapto", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Darwin", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Devonport", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Dubbo", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Gawler", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Geelong", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Gosford", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Goulburn", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Grafton", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Gunnedah", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Healesville", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Hobart", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Horsham", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Ipswich", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Launceston", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Lismore", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Longreach (n/a)", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Maitland", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Mandurah", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Mount Gambier", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Northam", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Nowra", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Port Pirie", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Richmond", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Rockhampton", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Sale", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Sandown Park", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Shepparton", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Strathalbyn", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Temora", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("The Gardens", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("The Meadows", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Townsville", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Traralgon", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Wagga", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Wangaratta", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Warragul", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Warrnambool", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Wentworth Park", Math.Pow(2, index++));
            // Entries from Bundaberg on are appended after the alphabetical block. Bundaberg
            // therefore gets index 51 (2^51), although it is enumerated between Bulli and Cairns.
            GlobalModule.ausDogCourses.Add("Bundaberg", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Capalaba", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Murray Bridge", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Taree", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Wauchope", Math.Pow(2, index++));
            GlobalModule.ausDogCourses.Add("Broken Hill", Math.Pow(2, index++));
            // Muswellbrook is the 58th key, at index 57, so its value is 2^57, a power of two that
            // a double still holds exactly.
            GlobalModule.ausDogCourses.Add("Muswellbrook", Math.Pow(2, index++));
        }

        /// <summary>
        /// Builds the UK dog race distance table with 54 keys valued 2^0 to 2^53. Keys are strings
        /// such as "238m", so the list sorts them as text, which matches numeric order here only
        /// because every distance has three digits.
        /// </summary>
        private static void InitialiseUKDogRaceDistances()
        {
            int index = 0;

            // Replacing the list rather than clearing it means any code still holding a reference
            // to the previous table keeps seeing the old entries.
            GlobalModule.ukDogRaceDistances = new SortedList();

            // The first 27 distances are added in ascending order, 238m (value 1) through 874m
            // (2^26). Later lines add shorter distances again, so value order does not follow
            // distance.
            GlobalModule.ukDogRaceDistances.Add("238m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("285m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("305m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("380m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("400m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("415m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("416m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("450m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("460m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("462m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("470m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("475m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("480m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("500m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("515m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("540m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("545m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("550m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("575m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("592m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("625m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("630m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("640m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("642m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("695m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("750m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("874m", Math.Pow(2, index++));
            // 250m is added 28th and gets 2^27 = 134217728, while it enumerates between 238m and
            // 258m. The same key text must not be added twice, or Add throws ArgumentException
            // partway through and leaves the table only partly filled.
            GlobalModule.ukDogRaceDistances.Add("250m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("258m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("268m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("275m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("280m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("620m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("660m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("680m", Math.Pow(2, index++));
            // 225m is added at index 35 (2^35) but becomes the first key when the list is
            // enumerated, since it sorts lowest.
            GlobalModule.ukDogRaceDistances.Add("225m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("261m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("264m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("265m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("277m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("290m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("435m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("476m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("483m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("490m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("649m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("659m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("661m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("670m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("692m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("710m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("714m", Math.Pow(2, index++));
            GlobalModule.ukDogRaceDistances.Add("428m", Math.Pow(2, index++));
            // 270m is the 54th key, at index 53, so its value is 2^53 = 9007199254740992.
            GlobalModule.ukDogRaceDistances.Add("270m", Math.Pow(2, index++));
        }
        #endregion
    }
}
