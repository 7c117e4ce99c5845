/*
 * Builds lookup tables, held as static SortedList fields on GlobalModule, that map each race type
 * or distance label to a distinct power of two stored as a double. Each Initialise method replaces
 * its field with a new list, then adds labels with an exponent counter that starts at zero and
 * rises by one per Add. A label's value therefore depends on where it is added in the code, not on
 * where the SortedList sorts it. Every value within one table is a single different bit, so values
 * from that table can be OR-ed into one mask and tested label by label. InitialiseRaceDistances
 * and InitialiseDogRaceDistances group the per-region distance builders so that one call fills
 * several tables.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Ionic.Zip;
using Newtonsoft.Json.Linq;

namespace SyveVo
{
    public partial class MainForm : XtraForm
    {
        #region Setup
        /// <summary>
        /// Fills the UK dog race type table with 62 labels on bits 0 through 61; the highest value,
        /// 2^61 for "E2", is still an exact double and fits in a signed 64-bit integer.
        /// </summary>
        private static void InitialiseUKDogRaceTypes()
        {
            // Exponent for the next label; the postfix increment passes the current value to
            // Math.Pow and then moves on, so the first Add gets 2^0 = 1.
            int n = 0;
            // Assigning a new list replaces whatever the field held, so calling the method again
            // rebuilds the table instead of making SortedList.Add throw on a duplicate key.
            GlobalModule.ukDogRaceTypes = new SortedList();
            // Values follow this insertion order: "A1" is 1, "A2" is 2, up to "A9" at 256, then
            // "HC" is 512 and "OR" is 1024; combining "A1" and "A3" gives 5.
            GlobalModule.ukDogRaceTypes.Add("A1", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A2", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A3", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A4", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A5", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A6", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A7", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A8", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A9", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("HC", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("OR", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S1", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S2", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S3", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S4", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S5", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S6", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S7", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S8", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S9", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S10", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("S11", Math.Pow(2, n++));
            // "A10" and "A11" come after the S grades here, so they get bits 22 and 23 even though
            // the sorted list places them next to "A1". Each bit is tied to this position in the
            // code, so inserting or moving a line changes the value of every label after it.
            GlobalModule.ukDogRaceTypes.Add("A10", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("A11", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D1", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D2", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D3", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D4", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D5", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D6", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B1", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B2", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B3", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B4", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B5", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B6", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("HP", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H1", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H2", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H3", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H4", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H5", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H6", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H7", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H8", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("IV", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("IT", Math.Pow(2, n++));
            // "B7" to "B11" take bits 47 to 51, apart from "B1" to "B6" on bits 30 to 35, so a
            // mask covering every B label has to combine both runs; the D and H labels are split
            // into two runs the same way.
            GlobalModule.ukDogRaceTypes.Add("B7", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B8", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B9", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B10", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("B11", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D7", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D8", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D9", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D10", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("D11", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H9", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H10", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("H11", Math.Pow(2, n++));
            GlobalModule.ukDogRaceTypes.Add("E1", Math.Pow(2, n++));
            // "E2" is the 62nd entry, at n = 61. The sum of all 62 values, 2^62 - 1, has more
            // significant bits than the 53 a double holds, so that full mask can only be held
            // exactly in an integer type such as long.
            GlobalModule.ukDogRaceTypes.Add("E2", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the Australian dog race distance table with 59 labels on bits 0 through 58: first
        /// the 56 steps from "300m" to "850m", then "270m", "280m" and "290m".
        /// </summary>
        private static void InitialiseAUSDogRaceDistances()
        {
            int n = 0;
            GlobalModule.ausDogRaceDistances = new SortedList();
            // "300m" gets 1, and each 10 m step doubles the value, so "400m" is at n = 10 with
            // value 1024 and "850m" is at n = 55.
            GlobalModule.ausDogRaceDistances.Add("300m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("310m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("320m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("330m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("340m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("350m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("360m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("370m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("380m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("390m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("400m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("410m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("420m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("430m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("440m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("450m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("460m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("470m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("480m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("490m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("500m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("510m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("520m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("530m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("540m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("550m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("560m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("570m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("580m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("590m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("600m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("610m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("620m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("630m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("640m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("650m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("660m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("670m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("680m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("690m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("700m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("710m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("720m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("730m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("740m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("750m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("760m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("770m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("780m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("790m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("800m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("810m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("820m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("830m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("840m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("850m", Math.Pow(2, n++));
            // These three shorter distances sort ahead of "300m" in the SortedList but take bits
            // 56, 57 and 58. As a result, sorted index and bit number differ for every entry in
            // this table: "270m" is at index 0 with value 2^56, and "300m" is at index 3 with
            // value 1.
            GlobalModule.ausDogRaceDistances.Add("270m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("280m", Math.Pow(2, n++));
            GlobalModule.ausDogRaceDistances.Add("290m", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the Australian dog race type table with 30 labels on bits 0 through 29, in the
        /// order they are written.
        /// </summary>
        private static void InitialiseAUSDogRaceTypes()
        {
            int n = 0;
            GlobalModule.ausDogRaceTypes = new SortedList();
            // "FFA" is 1, "Final" is 2 and "Gr1" is 4. Combined labels such as "Gr3/4" are
            // separate keys with their own bit, 32, rather than the sum of "Gr3" at 16 and "Gr4"
            // at 64.
            GlobalModule.ausDogRaceTypes.Add("FFA", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Final", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr1", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr2", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr3", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr3/4", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr4", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr4/5", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr5", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr5/6", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr6", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr6/7", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Gr7", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Grp1", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Heat", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Juv", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Juv/Mdn", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M1", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M1/2/3", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M2", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M3", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M4", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("M5", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Mdn", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Nvce", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("S/E", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Semi", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("Vets", Math.Pow(2, n++));
            // "Rest" and "N/G" are added last, so they take bits 28 and 29 (268435456 and
            // 536870912) wherever the list sorts them.
            GlobalModule.ausDogRaceTypes.Add("Rest", Math.Pow(2, n++));
            GlobalModule.ausDogRaceTypes.Add("N/G", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the five race distance tables in turn; each builder only touches its own field, so
        /// the order of these calls does not change any table's contents.
        /// </summary>
        private static void InitialiseRaceDistances()
        {
            InitialiseUKRaceDistances();
            InitialiseUSARaceDistances();
            InitialiseRSARaceDistances();
            InitialiseAUSRaceDistances();
            InitialiseUAERaceDistances();
        }

        /// <summary>
        /// Fills the UK and Australian dog race distance tables; the two dog race type tables are
        /// filled by their own methods, not by this one.
        /// </summary>
        private static void InitialiseDogRaceDistances()
        {
            InitialiseUKDogRaceDistances();
            InitialiseAUSDogRaceDistances();
        }

        /// <summary>
        /// Fills the UK distance table with 35 labels, from "0m5f" at bit 0 to "4m7f" at bit 34,
        /// whose value is 17179869184.
        /// </summary>
        private static void InitialiseUKRaceDistances()
        {
            int n = 0;
            GlobalModule.ukRaceDistances = new SortedList();
            // The table starts at "0m5f" with value 1; unlike the USA and UAE tables, it has no
            // "0m1f" to "0m4f" labels.
            GlobalModule.ukRaceDistances.Add("0m5f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("0m6f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("0m7f", Math.Pow(2, n++));
            // Whole-mile labels carry no "0f" part, so "1m" is the key, at n = 3 with value 8; a
            // lookup of "1m0f" finds no entry. "2m" sits at n = 11 with value 2048.
            GlobalModule.ukRaceDistances.Add("1m", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m1f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m2f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m3f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m4f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m5f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m6f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("1m7f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m1f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m2f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m3f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m4f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m5f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m6f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("2m7f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m1f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m2f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m3f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m4f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m5f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m6f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("3m7f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m1f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m2f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m3f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m4f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m5f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m6f", Math.Pow(2, n++));
            GlobalModule.ukRaceDistances.Add("4m7f", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the USA distance table with 12 labels, from "0m1f" at 1 to "1m4f" at 2^11 = 2048.
        /// It shares keys with the UK table but not their values: "0m5f" is 16 here and 1 in the UK
        /// table.
        /// </summary>
        private static void InitialiseUSARaceDistances()
        {
            int n = 0;
            GlobalModule.usaRaceDistances = new SortedList();
            // Labels from "0m1f" to "0m4f" take bits 0 to 3, and these four shift every later
            // label four bits higher than in the UK table.
            GlobalModule.usaRaceDistances.Add("0m1f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m2f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m3f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m4f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m5f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m6f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("0m7f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("1m", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("1m1f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("1m2f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("1m3f", Math.Pow(2, n++));
            GlobalModule.usaRaceDistances.Add("1m4f", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the UAE table with the same 12 labels in the same order as the USA table, so each
        /// label gets the same value in both, kept in a separate field.
        /// </summary>
        private static void InitialiseUAERaceDistances()
        {
            int n = 0;
            GlobalModule.uaeRaceDistances = new SortedList();
            GlobalModule.uaeRaceDistances.Add("0m1f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m2f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m3f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m4f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m5f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m6f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("0m7f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("1m", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("1m1f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("1m2f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("1m3f", Math.Pow(2, n++));
            GlobalModule.uaeRaceDistances.Add("1m4f", Math.Pow(2, n++));
        }

        /// <summary>
        /// Fills the RSA distance table with 28 labels spaced 100 m apart, from "0800m" at 1 to
        /// "3500m" at 2^27 = 134217728.
        /// </summary>
        private static void InitialiseRSARaceDistances()
        {
            int n = 0;
            GlobalModule.rsaRaceDistances = new SortedList();
            // The leading zero makes "0800m" and "0900m" four digits long like the rest, so the
            // SortedList's string order matches distance order. Without it, "800m" would sort
            // after "3500m", and the sorted index would no longer follow the bit number.
            GlobalModule.rsaRaceDistances.Add("0800m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("0900m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1000m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1100m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1200m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1300m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1400m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1500m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1600m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1700m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1800m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("1900m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2000m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2100m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2200m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2300m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2400m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2500m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2600m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2700m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2800m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("2900m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3000m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3100m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3200m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3300m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3400m", Math.Pow(2, n++));
            GlobalModule.rsaRaceDistances.Add("3500m", Math.Pow(2, n++));
        }
        #endregion
    }
}
