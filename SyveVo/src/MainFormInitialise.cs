/*
 * Builds the static lookup tables in GlobalModule that describe races: Australian distances, UK
 * going descriptions, UK class numbers, and race types for several regions of horse and dog
 * racing. Each builder assigns a fresh collection to its GlobalModule field, so calling it again
 * replaces the previous table rather than adding to it. The distance table and the UK short-code
 * table give each entry a distinct power of two, chosen by the order of its Add call, so that any
 * set of entries can be stored as one sum. The dispatcher methods call the per-region builders in
 * a fixed sequence. The UK race type builder fills its short-code table before its full-name table
 * within the same call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SyveVo
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
      /// <summary>
      /// Fills ausRaceDistances with 28 distances from 800m to 3500m in 100m steps. Each distance
      /// is paired with the weight 2^k, where k is its place in the Add sequence: "0800m" gets 2^0
      /// = 1, "1200m" gets 2^4 = 16 and "3500m" gets 2^27 = 134217728. Every weight is a distinct
      /// power of two, so any combination of distances sums to a unique number.
      /// </summary>
      private static void InitialiseAUSRaceDistances()
        {

            // Each Add uses the current value of this counter and then increments it, so a weight
            // depends only on how many Add calls came before it.
            int i = 0;

            GlobalModule.ausRaceDistances = new SortedList();
            // The leading zero gives every key the same length, so the SortedList's string order
            // matches numeric order; written as "800m", the key would sort after "3500m". The Add
            // calls also run in ascending order, so each entry's sorted index equals its exponent.
            // Math.Pow returns a double, so the stored values are boxed doubles, not ints.
            GlobalModule.ausRaceDistances.Add("0800m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("0900m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1000m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1100m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1200m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1300m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1400m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1500m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1600m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1700m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1800m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("1900m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2000m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2100m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2200m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2300m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2400m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2500m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2600m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2700m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2800m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("2900m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("3000m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("3100m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("3200m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("3300m" , Math.Pow(2, i++));
            GlobalModule.ausRaceDistances.Add("3400m" , Math.Pow(2, i++));
            // A new distance added anywhere but after this line shifts the weight of every
            // distance that follows it. Any sum already built from the old weights would then
            // decode to different distances.
            GlobalModule.ausRaceDistances.Add("3500m" , Math.Pow(2, i++));
        }

        /// <summary>
        /// Entry point for going descriptions; only the UK list is built.
        /// </summary>
        private static void InitialiseRaceGoing()
        {
            InitialiseUKRaceGoing();
        }

        /// <summary>
        /// ukRaceGoing is a plain List rather than a SortedList, so it keeps the order of the Add
        /// calls, not alphabetical order. "Soft to heavy" sits last, at index 15, even though it
        /// would sort earlier. The list holds only the strings, with no weight attached.
        /// </summary>
        private static void InitialiseUKRaceGoing()
        {
            //Set up the UK HorseRace Going List
            //---------------------------------
            GlobalModule.ukRaceGoing = new List<string>();

            // Sixteen descriptions are added. List.Add accepts duplicates, so a repeated
            // description would not fail here the way it would in the SortedList tables.
            GlobalModule.ukRaceGoing.Add("Fast");
            GlobalModule.ukRaceGoing.Add("Firm");
            GlobalModule.ukRaceGoing.Add("Good");
            GlobalModule.ukRaceGoing.Add("Good to firm");
            GlobalModule.ukRaceGoing.Add("Good to soft");
            GlobalModule.ukRaceGoing.Add("Good to yielding");
            GlobalModule.ukRaceGoing.Add("Hard");
            GlobalModule.ukRaceGoing.Add("Heavy");
            GlobalModule.ukRaceGoing.Add("Slow");
            GlobalModule.ukRaceGoing.Add("Soft");
            GlobalModule.ukRaceGoing.Add("Standard");
            GlobalModule.ukRaceGoing.Add("Standard to fast");
            GlobalModule.ukRaceGoing.Add("Standard to slow");
            GlobalModule.ukRaceGoing.Add("Yielding");
            GlobalModule.ukRaceGoing.Add("Yielding to soft");
            GlobalModule.ukRaceGoing.Add("Soft to heavy");
        }

        /// <summary>
        /// Entry point for race classes; only the UK table is built.
        /// </summary>
        private static void InitialiseRaceClasses()
        {
            InitialiseUKRaceClasses();
        }

        /// <summary>
        /// Maps each class name from "1" to "7" to the same number. Unlike the distance and race
        /// type tables, the values are plain ints rather than powers of two, so they cannot be
        /// combined into one distinct sum; class 3 is stored as 3, not 4.
        /// </summary>
        private static void InitialiseUKRaceClasses()
        {
            //Set up the UK HorseRace Classes List
            //------------------------------------

            GlobalModule.ukRaceClasses = new SortedList();
            // The keys are single digits, so string order matches numeric order. A class "10"
            // would sort between "1" and "2".
            GlobalModule.ukRaceClasses.Add("1" , 1);
            GlobalModule.ukRaceClasses.Add("2" , 2);
            GlobalModule.ukRaceClasses.Add("3" , 3);
            GlobalModule.ukRaceClasses.Add("4" , 4);
            GlobalModule.ukRaceClasses.Add("5" , 5);
            GlobalModule.ukRaceClasses.Add("6" , 6);
            GlobalModule.ukRaceClasses.Add("7" , 7);
        }

        /// <summary>
        /// Builds the horse race type tables for the UK, USA, RSA, AUS and UAE, in that order.
        /// </summary>
        private static void InitialiseRaceTypes()
        {
            InitialiseUKRaceTypes();
            InitialiseUSARaceTypes();
            InitialiseRSARaceTypes();
            InitialiseAUSRaceTypes();
            InitialiseUAERaceTypes();
        }

        /// <summary>
        /// Builds the dog race type tables, UK first and then AUS.
        /// </summary>
        private static void InitialiseDogRaceTypes()
        {
            InitialiseUKDogRaceTypes();
            InitialiseAUSDogRaceTypes();
        }

        /// <summary>
        /// Builds two UK tables. ukRaceTypes maps each short code to a power-of-two weight.
        /// ukRaceTypesFull maps a readable name to whatever DetermineHorseRaceType returns for a
        /// dotted string of those short codes.
        /// </summary>
        private static void InitialiseUKRaceTypes()
        {
            //Set up the UK HorseRace Types List
            //----------------------------------
            //We have to set up both the Short & Full Race Type List
            //This list is converted to a binary status with being the Sum Numbers which are corect
            //Therefore only make sure this is in the correct FCUKING Order !!!
            int i = 0;

            // SortedList reorders its keys, putting "1", "2" and "3" ahead of "Amateur" and "Beg".
            // However, each weight is fixed when Add runs, so an entry's bit comes from its line
            // here, not from its sorted index: "Beg" is 2^0, "Chs" is 2^1 and "Hrd" is 2^13 =
            // 8192. Inserting or reordering lines changes the bit of every later code.
            GlobalModule.ukRaceTypes = new SortedList();
            // SortedList.Add throws ArgumentException when the key is already present. A
            // duplicated short code would therefore stop this method before the full-name table is
            // built.
            GlobalModule.ukRaceTypes.Add("Beg" , Math.Pow(2, i++));    //Beginners
            GlobalModule.ukRaceTypes.Add("Chs" , Math.Pow(2, i++));    //Chase
            GlobalModule.ukRaceTypes.Add("Claim" , Math.Pow(2, i++));  //Claiming
            GlobalModule.ukRaceTypes.Add("Class" , Math.Pow(2, i++));  //Classified
            GlobalModule.ukRaceTypes.Add("Cond" , Math.Pow(2, i++));   //Conditional
            GlobalModule.ukRaceTypes.Add("Flat" , Math.Pow(2, i++)); 
            GlobalModule.ukRaceTypes.Add("Grd1" , Math.Pow(2, i++)); 
            GlobalModule.ukRaceTypes.Add("Grd2" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Grd3" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Grp1" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Grp2" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Grp3" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Hcap" , Math.Pow(2, i++));    //Handicap
            GlobalModule.ukRaceTypes.Add("Hrd" , Math.Pow(2, i++));     //Hurdle
            GlobalModule.ukRaceTypes.Add("Hunt" , Math.Pow(2, i++));    //Hunter
            GlobalModule.ukRaceTypes.Add("INHF" , Math.Pow(2, i++)); 
            GlobalModule.ukRaceTypes.Add("Listed" , Math.Pow(2, i++)); 
            GlobalModule.ukRaceTypes.Add("Mdn" , Math.Pow(2, i++));     //Maiden 
            GlobalModule.ukRaceTypes.Add("NHF" , Math.Pow(2, i++));  
            GlobalModule.ukRaceTypes.Add("Nov" , Math.Pow(2, i++));     //Novice
            GlobalModule.ukRaceTypes.Add("Nursery" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Sell" , Math.Pow(2, i++));    //Selling
            GlobalModule.ukRaceTypes.Add("Stks" , Math.Pow(2, i++));    //Stakes
            // The codes from here to the end of the table come after Stks in the Add sequence, so
            // they carry the highest weights: "Int" is 2^23 and "XC" is 2^33.
            GlobalModule.ukRaceTypes.Add("Int" , Math.Pow(2, i++));    //International
            GlobalModule.ukRaceTypes.Add("Juv" , Math.Pow(2, i++));    //Juvenile
            GlobalModule.ukRaceTypes.Add("Grd" , Math.Pow(2, i++));    //Grade
            GlobalModule.ukRaceTypes.Add("Grp" , Math.Pow(2, i++));    //Group
            // "Grd" and "Grp" have their own bits, and the digits "1", "2" and "3" get separate
            // bits (2^27 to 2^29). These are distinct from the combined codes "Grp1" to "Grp3",
            // which hold 2^9 to 2^11.
            GlobalModule.ukRaceTypes.Add("1" , Math.Pow(2, i++));    //Group 1
            GlobalModule.ukRaceTypes.Add("2" , Math.Pow(2, i++));    //Group 2
            GlobalModule.ukRaceTypes.Add("3" , Math.Pow(2, i++));    //Group 3
            GlobalModule.ukRaceTypes.Add("PA" , Math.Pow(2, i++));   //Arab
            GlobalModule.ukRaceTypes.Add("Amateur" , Math.Pow(2, i++));
            GlobalModule.ukRaceTypes.Add("Mares" , Math.Pow(2, i++));
            // XC is the 34th code, with weight 2^33 = 8589934592, which is beyond the Int32 range.
            // A sum of these weights therefore fits only in a 64-bit or floating-point type. A
            // double holds such sums exactly, because they stay below 2^53.
            GlobalModule.ukRaceTypes.Add("XC" , Math.Pow(2, i++));  //Cross Country

            //Set up the FULL list
            GlobalModule.ukRaceTypesFull = new SortedList();
            // Each argument is ". " followed by short codes separated by spaces. Every code used
            // in this table is a key added to ukRaceTypes above, although "Flat" and "Grd" never
            // appear here. ukRaceTypes is fully built before the first of these calls, and the
            // second argument is 1 in every entry.
            GlobalModule.ukRaceTypesFull.Add("Beginners Chase" , DetermineHorseRaceType(". Beg Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Chase" , DetermineHorseRaceType(". Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Claiming Hurdle" , DetermineHorseRaceType(". Claim Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Claiming Stakes" , DetermineHorseRaceType(". Claim Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Classified Stakes" , DetermineHorseRaceType(". Class Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Conditional Stakes" , DetermineHorseRaceType(". Cond Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Chase" , DetermineHorseRaceType(". Grd1 Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Hurdle" , DetermineHorseRaceType(". Grd1 Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Chase" , DetermineHorseRaceType(". Grd2 Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Hurdle" , DetermineHorseRaceType(". Grd2 Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Chase" , DetermineHorseRaceType(". Grd3 Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Hurdle" , DetermineHorseRaceType(". Grd3 Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Group 1" , DetermineHorseRaceType(". Grp1" , 1));
            GlobalModule.ukRaceTypesFull.Add("Group 2" , DetermineHorseRaceType(". Grp2" , 1));
            GlobalModule.ukRaceTypesFull.Add("Group 3" , DetermineHorseRaceType(". Grp3" , 1));
            // "Grp 1" and "Group 1" are separate entries with different argument strings. ". Grp
            // 1" names the two codes "Grp" and "1", while ". Grp1" names the single code "Grp1".
            GlobalModule.ukRaceTypesFull.Add("Grp 1" , DetermineHorseRaceType(". Grp 1" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grp 2" , DetermineHorseRaceType(". Grp 2" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grp 3" , DetermineHorseRaceType(". Grp 3" , 1));
            GlobalModule.ukRaceTypesFull.Add("Handicap" , DetermineHorseRaceType(". Hcap" , 1));
            GlobalModule.ukRaceTypesFull.Add("Handicap Chase" , DetermineHorseRaceType(". Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Handicap Hurdle" , DetermineHorseRaceType(". Hcap Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Hunter Chase" , DetermineHorseRaceType(". Hunt Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Hurdle" , DetermineHorseRaceType(". Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("International" , DetermineHorseRaceType(". Int" , 1));
            GlobalModule.ukRaceTypesFull.Add("International Hurdle" , DetermineHorseRaceType(". Int Hrd" , 1));
            // Some names, such as "INHF", "NHF" and "Listed", are the same as their short code.
            // They are keys in a separate SortedList, so the same key in both tables does not
            // clash.
            GlobalModule.ukRaceTypesFull.Add("INHF" , DetermineHorseRaceType(". INHF" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Listed" , DetermineHorseRaceType(". Listed" , 1));
            GlobalModule.ukRaceTypesFull.Add("Listed Chase" , DetermineHorseRaceType(". Listed Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Listed Hurdle" , DetermineHorseRaceType(". Listed Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden" , DetermineHorseRaceType(". Mdn" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden Hurdle" , DetermineHorseRaceType(". Mdn Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden Stakes" , DetermineHorseRaceType(". Mdn Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("NHF" , DetermineHorseRaceType(". NHF" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Novice Chase" , DetermineHorseRaceType(". Nov Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Novice Hurdle" , DetermineHorseRaceType(". Nov Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Nursery" , DetermineHorseRaceType(". Nursery" , 1));
            GlobalModule.ukRaceTypesFull.Add("Selling Hurdle" , DetermineHorseRaceType(". Sell Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Selling Stakes" , DetermineHorseRaceType(". Sell Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Stakes" , DetermineHorseRaceType(". Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden Chase" , DetermineHorseRaceType(". Mdn Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Novice Stakes" , DetermineHorseRaceType(". Nov Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Juvenile Hurdle" , DetermineHorseRaceType(". Juv Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Handicap Stakes" , DetermineHorseRaceType(". Hcap Stks" , 1));
            GlobalModule.ukRaceTypesFull.Add("Selling Handicap" , DetermineHorseRaceType(". Sell Hcap" , 1));
            GlobalModule.ukRaceTypesFull.Add("Novice Handicap Chase" , DetermineHorseRaceType(". Nov Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Novice Handicap Hurdle" , DetermineHorseRaceType(". Nov Hcap Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Novice Chase" , DetermineHorseRaceType(". Grd3 Nov Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Novice Hurdle" , DetermineHorseRaceType(". Grd3 Nov Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden NHF" , DetermineHorseRaceType(". Mdn NHF" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Handicap Chase" , DetermineHorseRaceType(". Grd3 Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Handicap Hurdle" , DetermineHorseRaceType(". Grd3 Hcap Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Juvenile Maiden Hurdle" , DetermineHorseRaceType(". Juv Mdn Hrd" , 1));
            // All Arab entries start with the code "PA", followed by any further codes such as
            // "Grp1", "Hcap" or "Stks".
            GlobalModule.ukRaceTypesFull.Add("Arab" , DetermineHorseRaceType(". PA" , 1));
            GlobalModule.ukRaceTypesFull.Add("Arab Grp1" , DetermineHorseRaceType(". PA Grp1" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden Handicap" , DetermineHorseRaceType(". Mdn Hcap" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Novice Chase" , DetermineHorseRaceType(". Grd1 Nov Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Novice Hurdle" , DetermineHorseRaceType(". Grd1 Nov Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Novice Chase" , DetermineHorseRaceType(". Grd2 Nov Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Novice Hurdle" , DetermineHorseRaceType(". Grd2 Nov Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Handicap Chase" , DetermineHorseRaceType(". Grd1 Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Handicap Hurdle" , DetermineHorseRaceType(". Grd1 Hcap Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Handicap Chase" , DetermineHorseRaceType(". Grd2 Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Handicap Hurdle" , DetermineHorseRaceType(". Grd2 Hcap Hrd" , 1));
            GlobalModule.ukRaceTypesFull.Add("Stakes NHF" , DetermineHorseRaceType(". Stks NHF" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Novice Handicap" , DetermineHorseRaceType(". Nov Hcap" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Arab Handicap" , DetermineHorseRaceType(". PA Hcap" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Arab Stakes" , DetermineHorseRaceType(". PA Stks" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Arab Grp2" , DetermineHorseRaceType(". PA Grp2" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Listed Novice Hurdle" , DetermineHorseRaceType(". Listed Nov Hrd" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Novice Hunter Chase" , DetermineHorseRaceType(". Nov Hunt Chs" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Claiming Handicap" , DetermineHorseRaceType(". Claim Hcap" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Listed Handicap Chase" , DetermineHorseRaceType(". Listed Hcap Chs" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Conditional Handicap Hurdle" , DetermineHorseRaceType(". Cond Hcap Hrd" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Conditional Handicap Chase" , DetermineHorseRaceType(". Cond Hcap Chs" , 1));
            GlobalModule.ukRaceTypesFull.Add("Maiden Hunter Chase" , DetermineHorseRaceType(". Mdn Hunt Chs" , 1)); 
            GlobalModule.ukRaceTypesFull.Add("Mares Novice Chase" , DetermineHorseRaceType(". Mares Nov Chs" , 1));
            // Unlike the short-code table, no counter advances here; each value is whatever
            // DetermineHorseRaceType returns for its own line's string. Each full name must still
            // be unique, or Add throws ArgumentException partway through the table.
            GlobalModule.ukRaceTypesFull.Add("Mares Novice Hurdle", DetermineHorseRaceType(". Mares Nov Hrd", 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Mares Novice Chase", DetermineHorseRaceType(". Grd1 Mares Nov Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Mares Novice Hurdle", DetermineHorseRaceType(". Grd1 Mares Nov Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Mares Novice Chase", DetermineHorseRaceType(". Grd2 Mares Nov Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Mares Novice Hurdle", DetermineHorseRaceType(". Grd2 Mares Nov Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Mares Novice Chase", DetermineHorseRaceType(". Grd3 Mares Nov Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Mares Novice Hurdle", DetermineHorseRaceType(". Grd3 Mares Nov Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Amateur Handicap Hurdle", DetermineHorseRaceType(". Amateur Hcap Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Amateur Handicap Chase", DetermineHorseRaceType(". Amateur Hcap Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Juvenile Chase", DetermineHorseRaceType(". Grd1 Juv Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Juvenile Hurdle", DetermineHorseRaceType(". Grd1 Juv Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Juvenile Chase", DetermineHorseRaceType(". Grd2 Juv Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Juvenile Hurdle", DetermineHorseRaceType(". Grd2 Juv Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Juvenile Chase", DetermineHorseRaceType(". Grd3 Juv Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Juvenile Hurdle", DetermineHorseRaceType(". Grd3 Juv Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Mares Handicap Chase", DetermineHorseRaceType(". Mares Hcap Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Mares Handicap Hurdle", DetermineHorseRaceType(". Mares Hcap Hrd", 1));
            GlobalModule.ukRaceTypesFull.Add("Listed Stakes", DetermineHorseRaceType(". Listed Stks", 1));  
            GlobalModule.ukRaceTypesFull.Add("Mares INHF", DetermineHorseRaceType(". Mares INHF", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Mares NHF", DetermineHorseRaceType(". Mares NHF", 1)); 
            // The readable name spells out "Cross Country", while the argument uses the short code
            // "XC" together with "Chs".
            GlobalModule.ukRaceTypesFull.Add("Cross Country Chase", DetermineHorseRaceType(". XC Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Listed Handicap Hurdle", DetermineHorseRaceType(". Listed Hcap Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Listed NHF", DetermineHorseRaceType(". Listed NHF", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Juvenile Handicap Chase", DetermineHorseRaceType(". Grd1 Juv Hcap Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Juvenile Handicap Hurdle", DetermineHorseRaceType(". Grd1 Juv Hcap Hrd", 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Juvenile Handicap Chase", DetermineHorseRaceType(". Grd2 Juv Hcap Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Juvenile Handicap Hurdle", DetermineHorseRaceType(". Grd2 Juv Hcap Hrd", 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Juvenile Handicap Chase", DetermineHorseRaceType(". Grd3 Juv Hcap Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Juvenile Handicap Hurdle", DetermineHorseRaceType(". Grd3 Juv Hcap Hrd", 1));
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Mares Chase", DetermineHorseRaceType(". Grd1 Mares Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 1 Mares Hurdle", DetermineHorseRaceType(". Grd1 Mares Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Mares Chase", DetermineHorseRaceType(". Grd2 Mares Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 2 Mares Hurdle", DetermineHorseRaceType(". Grd2 Mares Hrd", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Mares Chase", DetermineHorseRaceType(". Grd3 Mares Chs", 1)); 
            GlobalModule.ukRaceTypesFull.Add("Grade 3 Mares Hurdle", DetermineHorseRaceType(". Grd3 Mares Hrd", 1));
            // In this entry the short codes "Cond" and "Chs" correspond to the weights 2^4 = 16
            // and 2^1 = 2 in ukRaceTypes; the next entry pairs "Cond" with "Hrd", which is 2^13.
            GlobalModule.ukRaceTypesFull.Add("Conditional Chase", DetermineHorseRaceType(". Cond Chs", 1));
            GlobalModule.ukRaceTypesFull.Add("Conditional Hurdle", DetermineHorseRaceType(". Cond Hrd", 1));
        }
    }
}
