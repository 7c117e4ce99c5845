/*
 * Builds the lookup tables and shared arrays that the form's later work reads, and links the
 * betting systems to each other. Four static methods each build two SortedList tables for one
 * region. The first table maps a race-type abbreviation to a distinct power of two. The second
 * maps a descriptive name to whatever DetermineHorseRaceType returns for a ". "-prefixed
 * abbreviation string and a region code of 1, 4, 8 or 16. InitialiseTicks fills Ticks with a
 * 350-step increasing odds ladder from 1.01 to 1000, and the instance methods walk bettingSystems,
 * making all bet links before any staking tab is linked.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Ionic.Zip;
using Microsoft.Win32;
using static SyveVo.GlobalModule;
using Label = System.Windows.Forms.Label;

namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Rebuilds both UAE tables from scratch on every call, replacing any earlier instances in
        /// the static fields rather than merging into them. The abbreviation table is completely
        /// filled before the full-name table is started.
        /// </summary>
        private static void InitialiseUAERaceTypes()
        {
            // Bit position counter: each Add below takes 2^i and then advances i, so a value's bit
            // depends on the order of these calls, not on where SortedList sorts the key.
            // Inserting or reordering a line shifts the value of every entry after it.
            var i = 0;
            // SortedList.Add throws ArgumentException on a key already present, so every
            // abbreviation here must be unique; keys are kept in sorted string order, and that
            // order has no link to the bit values.
            uaeRaceTypes = new SortedList();
            uaeRaceTypes.Add("Beg", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Chs", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Claim", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Class", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Cond", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Flat", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grd1", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grd2", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grd3", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grp1", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grp2", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grp3", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Hcap", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Hrd", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Hunt", Math.Pow(2d, i++));
            uaeRaceTypes.Add("INHF", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Listed", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Mdn", Math.Pow(2d, i++));
            uaeRaceTypes.Add("NHF", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Nov", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Nursery", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Sell", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Stks", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Int", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grd", Math.Pow(2d, i++));
            uaeRaceTypes.Add("Grp", Math.Pow(2d, i++));
            uaeRaceTypes.Add("1", Math.Pow(2d, i++));
            uaeRaceTypes.Add("2", Math.Pow(2d, i++));
            // The last entry uses i without incrementing, so the 29 abbreviations take 2^0 for
            // "Beg" through 2^28 for "3", with "1" and "2" at 2^26 and 2^27. Each value is a
            // distinct single bit and a double stores each exactly, so any set of them can be
            // summed and compared without rounding.
            uaeRaceTypes.Add("3", Math.Pow(2d, i));

            // Each value here is computed once, at insertion time, by calling
            // DetermineHorseRaceType; the table stores the result, not the argument string.
            uaeRaceTypesFull = new SortedList();
            // Every argument string starts with ". " followed by one or more space-separated
            // abbreviations, and region code 1 is passed for every UAE entry; the USA, RSA and AUS
            // tables pass 4, 8 and 16.
            uaeRaceTypesFull.Add("Beginners Chase", DetermineHorseRaceType(". Beg Chs", 1));
            uaeRaceTypesFull.Add("Chase", DetermineHorseRaceType(". Chs", 1));
            uaeRaceTypesFull.Add("Claiming Hurdle", DetermineHorseRaceType(". Claim Hrd", 1));
            uaeRaceTypesFull.Add("Claiming Stakes", DetermineHorseRaceType(". Claim Stks", 1));
            uaeRaceTypesFull.Add("Classified Stakes", DetermineHorseRaceType(". Class Stks", 1));
            uaeRaceTypesFull.Add("Conditional Stakes", DetermineHorseRaceType(". Cond Stks", 1));
            uaeRaceTypesFull.Add("Grade 1 Chase", DetermineHorseRaceType(". Grd1 Chs", 1));
            uaeRaceTypesFull.Add("Grade 1 Hurdle", DetermineHorseRaceType(". Grd1 Hrd", 1));
            uaeRaceTypesFull.Add("Grade 2 Chase", DetermineHorseRaceType(". Grd2 Chs", 1));
            uaeRaceTypesFull.Add("Grade 2 Hurdle", DetermineHorseRaceType(". Grd2 Hrd", 1));
            uaeRaceTypesFull.Add("Grade 3 Chase", DetermineHorseRaceType(". Grd3 Chs", 1));
            uaeRaceTypesFull.Add("Grade 3 Hurdle", DetermineHorseRaceType(". Grd3 Hrd", 1));
            uaeRaceTypesFull.Add("Group 1", DetermineHorseRaceType(". Grp1", 1));
            uaeRaceTypesFull.Add("Group 2", DetermineHorseRaceType(". Grp2", 1));
            uaeRaceTypesFull.Add("Group 3", DetermineHorseRaceType(". Grp3", 1));
            // "Grp 1" to "Grp 3" are separate keys from "Group 1" to "Group 3" and pass a string
            // with a space before the digit, unlike ". Grp1" above.
            uaeRaceTypesFull.Add("Grp 1", DetermineHorseRaceType(". Grp 1", 1));
            uaeRaceTypesFull.Add("Grp 2", DetermineHorseRaceType(". Grp 2", 1));
            uaeRaceTypesFull.Add("Grp 3", DetermineHorseRaceType(". Grp 3", 1));
            uaeRaceTypesFull.Add("Handicap", DetermineHorseRaceType(". Hcap", 1));
            uaeRaceTypesFull.Add("Handicap Chase", DetermineHorseRaceType(". Hcap Chs", 1));
            uaeRaceTypesFull.Add("Handicap Hurdle", DetermineHorseRaceType(". Hcap Hrd", 1));
            uaeRaceTypesFull.Add("Hunter Chase", DetermineHorseRaceType(". Hunt Chs", 1));
            uaeRaceTypesFull.Add("Hurdle", DetermineHorseRaceType(". Hrd", 1));
            uaeRaceTypesFull.Add("International", DetermineHorseRaceType(". Int", 1));
            uaeRaceTypesFull.Add("International Hurdle", DetermineHorseRaceType(". Int Hrd", 1));
            uaeRaceTypesFull.Add("INHF", DetermineHorseRaceType(". INHF", 1));
            uaeRaceTypesFull.Add("Listed", DetermineHorseRaceType(". Listed", 1));
            uaeRaceTypesFull.Add("Listed Chase", DetermineHorseRaceType(". Listed Chs", 1));
            uaeRaceTypesFull.Add("Listed Hurdle", DetermineHorseRaceType(". Listed Hrd", 1));
            uaeRaceTypesFull.Add("Maiden", DetermineHorseRaceType(". Mdn", 1));
            uaeRaceTypesFull.Add("Maiden Hurdle", DetermineHorseRaceType(". Mdn Hrd", 1));
            uaeRaceTypesFull.Add("Maiden Stakes", DetermineHorseRaceType(". Mdn Stks", 1));
            uaeRaceTypesFull.Add("NHF", DetermineHorseRaceType(". NHF", 1));
            uaeRaceTypesFull.Add("Novice Chase", DetermineHorseRaceType(". Nov Chs", 1));
            uaeRaceTypesFull.Add("Novice Hurdle", DetermineHorseRaceType(". Nov Hrd", 1));
            uaeRaceTypesFull.Add("Nursery", DetermineHorseRaceType(". Nursery", 1));
            uaeRaceTypesFull.Add("Selling Hurdle", DetermineHorseRaceType(". Sell Hrd", 1));
            uaeRaceTypesFull.Add("Selling Stakes", DetermineHorseRaceType(". Sell Stks", 1));
            uaeRaceTypesFull.Add("Stakes", DetermineHorseRaceType(". Stks", 1));
            uaeRaceTypesFull.Add("Maiden Chase", DetermineHorseRaceType(". Mdn Chs", 1));
            uaeRaceTypesFull.Add("Novice Stakes", DetermineHorseRaceType(". Nov Stks", 1));
            uaeRaceTypesFull.Add("Juvenile Hurdle", DetermineHorseRaceType(". Juv Hrd", 1));
            uaeRaceTypesFull.Add("Handicap Stakes", DetermineHorseRaceType(". Hcap Stks", 1));
            uaeRaceTypesFull.Add("Selling Handicap", DetermineHorseRaceType(". Sell Hcap", 1));
            uaeRaceTypesFull.Add("Novice Handicap Chase", DetermineHorseRaceType(". Nov Hcap Chs", 1));
            uaeRaceTypesFull.Add("Novice Handicap Hurdle", DetermineHorseRaceType(". Nov Hcap Hrd", 1));
            uaeRaceTypesFull.Add("Grade 3 Novice Chase", DetermineHorseRaceType(". Grd3 Nov Chs", 1));
            uaeRaceTypesFull.Add("Grade 3 Novice Hurdle", DetermineHorseRaceType(". Grd3 Nov Hrd", 1));
            uaeRaceTypesFull.Add("Maiden NHF", DetermineHorseRaceType(". Mdn NHF", 1));
            uaeRaceTypesFull.Add("Grade 3 Handicap Chase", DetermineHorseRaceType(". Grd3 Hcap Chs", 1));
            uaeRaceTypesFull.Add("Grade 3 Handicap Hurdle", DetermineHorseRaceType(". Grd3 Hcap Hrd", 1));
            uaeRaceTypesFull.Add("Juvenile Maiden Hurdle", DetermineHorseRaceType(". Juv Mdn Hrd", 1));
            uaeRaceTypesFull.Add("Arab", DetermineHorseRaceType(". PA", 1));
            uaeRaceTypesFull.Add("Arab Grp1", DetermineHorseRaceType(". PA Grp1", 1));
            uaeRaceTypesFull.Add("Maiden Handicap", DetermineHorseRaceType(". Mdn Hcap", 1));
            uaeRaceTypesFull.Add("Grade 1 Novice Chase", DetermineHorseRaceType(". Grd1 Nov Chs", 1));
            uaeRaceTypesFull.Add("Grade 1 Novice Hurdle", DetermineHorseRaceType(". Grd1 Nov Hrd", 1));
            uaeRaceTypesFull.Add("Grade 2 Novice Chase", DetermineHorseRaceType(". Grd2 Nov Chs", 1));
            uaeRaceTypesFull.Add("Grade 2 Novice Hurdle", DetermineHorseRaceType(". Grd2 Nov Hrd", 1));
            uaeRaceTypesFull.Add("Grade 1 Handicap Chase", DetermineHorseRaceType(". Grd1 Hcap Chs", 1));
            uaeRaceTypesFull.Add("Grade 1 Handicap Hurdle", DetermineHorseRaceType(". Grd1 Hcap Hrd", 1));
            uaeRaceTypesFull.Add("Grade 2 Handicap Chase", DetermineHorseRaceType(". Grd2 Hcap Chs", 1));
            uaeRaceTypesFull.Add("Grade 2 Handicap Hurdle", DetermineHorseRaceType(". Grd2 Hcap Hrd", 1));
            uaeRaceTypesFull.Add("Stakes NHF", DetermineHorseRaceType(". Stks NHF", 1));
            uaeRaceTypesFull.Add("Novice Handicap", DetermineHorseRaceType(". Nov Hcap", 1));
            uaeRaceTypesFull.Add("Listed Novice Hurdle", DetermineHorseRaceType(". Listed Nov Hrd", 1));
        }   //  void InitialiseUAERaceTypes()

        /// <summary>
        /// Builds the USA tables the same way as the UAE ones, with ten abbreviations and region
        /// code 4, again replacing any earlier instances.
        /// </summary>
        private static void InitialiseUSARaceTypes()
        {
            // After ten post-incremented Adds i ends at 10, so values run from 2^0 for "2yo" to
            // 2^9 = 512 for "Stks"; the cast to double is the same conversion C# would apply
            // implicitly for Math.Pow.
            int i = 0;
            usaRaceTypes = new SortedList();
            usaRaceTypes.Add("2yo", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("3yo", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Allw", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Claim", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Grd1", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Grd2", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Grd3", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Hcap", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Mdn", Math.Pow(2d, (double)(i++)));
            usaRaceTypes.Add("Stks", Math.Pow(2d, (double)(i++)));

            // Eleven descriptive names; "Maiden Claim" passes two abbreviations in one string,
            // while the rest pass a single one.
            usaRaceTypesFull = new SortedList();
            usaRaceTypesFull.Add("2 year olds", DetermineHorseRaceType(". 2yo", 4));
            usaRaceTypesFull.Add("3 year olds", DetermineHorseRaceType(". 3yo", 4));
            usaRaceTypesFull.Add("All Weather", DetermineHorseRaceType(". Allw", 4));
            usaRaceTypesFull.Add("Claiming", DetermineHorseRaceType(". Claim", 4));
            usaRaceTypesFull.Add("Grade 1", DetermineHorseRaceType(". Grd1", 4));
            usaRaceTypesFull.Add("Grade 2", DetermineHorseRaceType(". Grd2", 4));
            usaRaceTypesFull.Add("Grade 3", DetermineHorseRaceType(". Grd3", 4));
            usaRaceTypesFull.Add("Handicap", DetermineHorseRaceType(". Hcap", 4));
            usaRaceTypesFull.Add("Maiden", DetermineHorseRaceType(". Mdn", 4));
            usaRaceTypesFull.Add("Maiden Claim", DetermineHorseRaceType(". Mdn Claim", 4));
            usaRaceTypesFull.Add("Stakes", DetermineHorseRaceType(". Stks", 4));
        }   //  void InitialiseUSARaceTypes()

        /// <summary>
        /// RSA tables with region code 8. Here the digit keys "1", "2" and "3" are added first and
        /// so take the three lowest bits, 2^0 to 2^2, unlike the UAE table where they come last.
        /// </summary>
        private static void InitialiseRSARaceTypes()
        {
            // Ten Adds give values 2^0 to 2^9, so "Class" is 8 and "Stks" is 512.
            int i = 0;
            rsaRaceTypes = new SortedList();
            rsaRaceTypes.Add("1", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("2", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("3", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Class", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Grd", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Hcap", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Listed", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Plt", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Sell", Math.Pow(2d, (double)(i++)));
            rsaRaceTypes.Add("Stks", Math.Pow(2d, (double)(i++)));

            rsaRaceTypesFull = new SortedList();
            // ". Grd 1" separates "Grd" and the digit with a space, and the table above has both
            // "Grd" and "1" as keys of their own.
            rsaRaceTypesFull.Add("Grade 1", DetermineHorseRaceType(". Grd 1", 8));
            rsaRaceTypesFull.Add("Grade 2", DetermineHorseRaceType(". Grd 2", 8));
            rsaRaceTypesFull.Add("Grade 3", DetermineHorseRaceType(". Grd 3", 8));
            rsaRaceTypesFull.Add("Classified", DetermineHorseRaceType(". Class", 8));
            rsaRaceTypesFull.Add("Handicap", DetermineHorseRaceType(". Hcap", 8));
            rsaRaceTypesFull.Add("Listed", DetermineHorseRaceType(". Listed", 8));
            rsaRaceTypesFull.Add("Plt", DetermineHorseRaceType(". Plt", 8));
            rsaRaceTypesFull.Add("Sell", DetermineHorseRaceType(". Sell", 8));
            rsaRaceTypesFull.Add("Stakes", DetermineHorseRaceType(". Stks", 8));
        }   //  void InitialiseRSARaceTypes()

        /// <summary>
        /// AUS tables with region code 16 and the largest abbreviation set of the four regions.
        /// </summary>
        private static void InitialiseAUSRaceTypes()
        {
            // 35 Adds give 2^0 for "2yo" up to 2^34 = 17179869184 for "Wltr". From "Stpl" at 2^31
            // on, the values exceed the range of a 32-bit signed integer, and from "Trot" at 2^32
            // on they exceed an unsigned one, so they stay exact only as double or a 64-bit
            // integer.
            int i = 0;
            ausRaceTypes = new SortedList();
            ausRaceTypes.Add("2yo", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("3yo", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("4yo", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("C", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CG", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL1", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL2", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL3", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL4", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL5", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("CL6", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Cup", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("F", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("FM", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("G", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Grp1", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Grp2", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Grp3", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Hcap", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Hrd", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Listed", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("M", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Mdn", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Oaks", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Open", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Pace", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Plt", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Qlty", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Rstd", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("S", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Stks", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Stpl", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Trot", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("WFA", Math.Pow(2d, (double)(i++)));
            ausRaceTypes.Add("Wltr", Math.Pow(2d, (double)(i++)));

            // 36 descriptive names. "Pace M", "Pace S", "Trot M" and "Trot S" pass two
            // abbreviations each, and the single-letter keys C, F, G, M and S sit alongside longer
            // ones such as CG and FM.
            ausRaceTypesFull = new SortedList();
            ausRaceTypesFull.Add("2 year olds", DetermineHorseRaceType(". 2yo", 16));
            ausRaceTypesFull.Add("3 year olds", DetermineHorseRaceType(". 3yo", 16));
            ausRaceTypesFull.Add("4 year olds", DetermineHorseRaceType(". 4yo", 16));
            ausRaceTypesFull.Add("Class 1", DetermineHorseRaceType(". CL1", 16));
            ausRaceTypesFull.Add("Class 2", DetermineHorseRaceType(". CL2", 16));
            ausRaceTypesFull.Add("Class 3", DetermineHorseRaceType(". CL3", 16));
            ausRaceTypesFull.Add("Class 4", DetermineHorseRaceType(". CL4", 16));
            ausRaceTypesFull.Add("Class 5", DetermineHorseRaceType(". CL5", 16));
            ausRaceTypesFull.Add("Class 6", DetermineHorseRaceType(". CL6", 16));
            ausRaceTypesFull.Add("Colts", DetermineHorseRaceType(". C", 16));
            ausRaceTypesFull.Add("Colts & Geldings", DetermineHorseRaceType(". CG", 16));
            ausRaceTypesFull.Add("Cup", DetermineHorseRaceType(". Cup", 16));
            ausRaceTypesFull.Add("Fillies", DetermineHorseRaceType(". F", 16));
            ausRaceTypesFull.Add("Fillies & Mares", DetermineHorseRaceType(". FM", 16));
            ausRaceTypesFull.Add("Geldings", DetermineHorseRaceType(". G", 16));
            ausRaceTypesFull.Add("Group 1", DetermineHorseRaceType(". Grp1", 16));
            ausRaceTypesFull.Add("Group 2", DetermineHorseRaceType(". Grp2", 16));
            ausRaceTypesFull.Add("Group 3", DetermineHorseRaceType(". Grp3", 16));
            ausRaceTypesFull.Add("Handicap", DetermineHorseRaceType(". Hcap", 16));
            ausRaceTypesFull.Add("Hurdle", DetermineHorseRaceType(". Hrd", 16));
            ausRaceTypesFull.Add("Listed", DetermineHorseRaceType(". Listed", 16));
            ausRaceTypesFull.Add("Maiden", DetermineHorseRaceType(". Mdn", 16));
            ausRaceTypesFull.Add("Mares", DetermineHorseRaceType(". M", 16));
            ausRaceTypesFull.Add("Oaks", DetermineHorseRaceType(". Oaks", 16));
            ausRaceTypesFull.Add("Open", DetermineHorseRaceType(". Open", 16));
            ausRaceTypesFull.Add("Pace M", DetermineHorseRaceType(". Pace M", 16));
            ausRaceTypesFull.Add("Pace S", DetermineHorseRaceType(". Pace S", 16));
            ausRaceTypesFull.Add("Plate", DetermineHorseRaceType(". Plt", 16));
            ausRaceTypesFull.Add("Quality", DetermineHorseRaceType(". Qlty", 16));
            ausRaceTypesFull.Add("Restricted", DetermineHorseRaceType(". Rstd", 16));
            ausRaceTypesFull.Add("Stakes", DetermineHorseRaceType(". Stks", 16));
            ausRaceTypesFull.Add("Steeple Chase", DetermineHorseRaceType(". Stpl", 16));
            ausRaceTypesFull.Add("Trot M", DetermineHorseRaceType(". Trot M", 16));
            ausRaceTypesFull.Add("Trot S", DetermineHorseRaceType(". Trot S", 16));
            ausRaceTypesFull.Add("Weight For Age", DetermineHorseRaceType(". WFA", 16));
            ausRaceTypesFull.Add("Welterweight", DetermineHorseRaceType(". Wltr", 16));
        }   //  void InitialiseAUSRaceTypes()


        /// <summary>
        /// Asks each betting system to set its tab name. Unlike the Link methods below, this
        /// returns quietly when bettingSystems is null and walks the array's actual Length rather
        /// than NumSystems.
        /// </summary>
        private void InitialiseTabNames()
        {
            if (bettingSystems == null)
                return;

            for (var i = 0; i < bettingSystems.Length; ++i)
                bettingSystems[i].InitialiseTabName();
        } // void InitialiseTabNames()

        /// <summary>
        /// Builds a strictly increasing odds ladder of 350 prices in ten bands, each band with its
        /// own fixed step. Ticks must already exist with at least 350 slots, or a write past its
        /// end throws IndexOutOfRangeException.
        /// </summary>
        private static void InitialiseTicks()
        {
            // The band ranges are disjoint and together cover 0 to 349, so each index is set by
            // exactly one branch. Each band's offset is counted from the last index of the
            // previous band, so its first price lands one step above that band's final price and
            // no price repeats.
            for (var i = 0; i < 350; ++i)
            {
                // First band steps by 0.01: i = 0 gives 1.01 and i = 99 gives 2.00. Rounding to
                // two places removes binary error from the multiply and add, since 0.01 * 7 is not
                // exactly 0.07 in double.
                if (i < 100)
                    Ticks[i] = Math.Round(1.01 + 0.01 * i, 2, MidpointRounding.AwayFromZero);

                // i = 100 gives 2.00 + 0.02 * 1 = 2.02 and i = 149 gives 2.00 + 0.02 * 50 = 3.00,
                // the base the next band starts from.
                if (i >= 100 && i < 150)
                    Ticks[i] = Math.Round(2.00 + 0.02 * (i - 99.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 0.05, from 3.05 at i = 150 up to 4.00 at i = 169.
                if (i >= 150 && i < 170)
                    Ticks[i] = Math.Round(3.00 + 0.05 * (i - 149.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 0.1, from 4.10 at i = 170 up to 6.00 at i = 189.
                if (i >= 170 && i < 190)
                    Ticks[i] = Math.Round(4.00 + 0.1 * (i - 169.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 0.2, from 6.20 at i = 190 up to 10.00 at i = 209.
                if (i >= 190 && i < 210)
                    Ticks[i] = Math.Round(6.00 + 0.2 * (i - 189.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 0.5, from 10.50 at i = 210 up to 20.00 at i = 229.
                if (i >= 210 && i < 230)
                    Ticks[i] = Math.Round(10.0 + 0.5 * (i - 209.0), 2, MidpointRounding.AwayFromZero);

                // Whole-unit steps, from 21 at i = 230 up to 30 at i = 239.
                if (i >= 230 && i < 240)
                    Ticks[i] = Math.Round(20.0 + 1.0 * (i - 229.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 2, from 32 at i = 240 up to 50 at i = 249.
                if (i >= 240 && i < 250)
                    Ticks[i] = Math.Round(30.0 + 2.0 * (i - 239.0), 2, MidpointRounding.AwayFromZero);

                // Steps of 5, from 55 at i = 250 up to 100 at i = 259.
                if (i >= 250 && i < 260)
                    Ticks[i] = Math.Round(50.0 + 5.0 * (i - 249.0), 2, MidpointRounding.AwayFromZero);

                // Last band steps by 10 over 90 indices: i = 260 gives 110 and i = 349 gives 100 +
                // 10 * 90 = 1000, the top of the ladder.
                if (i >= 260 && i < 350)
                    Ticks[i] = Math.Round(100.0 + 10.0 * (i - 259.0), 2, MidpointRounding.AwayFromZero);
            }
        }   //  void InitialiseTicks()

        /// <summary>
        /// Has each of the first NumSystems betting systems link its limits. There is no null
        /// check, so bettingSystems must be set and hold at least NumSystems entries.
        /// </summary>
        private void LinkLimits()
        {
            for (var i = 0; i < NumSystems; ++i)
                bettingSystems[i].LinkLimits();
        }   //  void LinkLimits()

        /// <summary>
        /// Links bets for every system first and only then links staking tabs, so no staking-tab
        /// link runs before all LinkBetSystems calls have finished.
        /// </summary>
        private void LinkBets()
        {
            // Every system receives the same false argument, and the loop is bounded by
            // NumSystems, not by the array's Length.
            for (var i = 0; i < NumSystems; ++i)
                bettingSystems[i].LinkBetSystems(false);

            LinkTabsForStaking();
        }   //  void LinkBets()

        private void LinkTabsForStaking()
        {
            // Each system is given its own array index and its Criteria's Title, so Criteria must
            // be non-null for each of the first NumSystems entries.
            for (var i = 0; i < NumSystems; ++i)
                bettingSystems[i].LinkTabsForStaking(i, bettingSystems[i].Criteria.Title);
        }   // void LinkTabsForStaking()
    }   //  class MainForm
}
