/*
 * Builds shared lookup tables on GlobalModule that map racecourse names to distinct powers of two,
 * for Irish courses, four separate groups of USA courses, and South African courses. Each method
 * creates a new SortedList, stores it in a GlobalModule field, then adds names with a counter so
 * the values run 1, 2, 4, 8 and so on in the order of the Add calls. Because every value has a
 * single bit set, the sum or bitwise OR of any set of values from one list is unique to that set.
 * The methods touch no shared state except their own GlobalModule fields, so their call order does
 * not matter, and calling one again replaces its lists.
 */
using System;
using System.Collections;

namespace SyveVo {
    public partial class MainForm : DevExpress.XtraEditors.XtraForm {
        #region IRE Courses

        /// <summary>
        /// Fills GlobalModule.ireCourses with 27 courses valued 2^0 up to 2^26, so a combination of
        /// Irish courses fits in one number; for example Ballinrobe (1) plus Clonmel (4) gives 5,
        /// which no other pair or single course can produce.
        /// </summary>
        private static void InitialiseIRECourses()
        {
            // Post-increment means the first Add uses Math.Pow(2, 0) = 1 and each later Add
            // doubles the value.
            int cntr = 0;

            // A fresh list is assigned before the Adds, because SortedList.Add throws
            // ArgumentException on a duplicate key and re-adding to an existing list would fail.
            GlobalModule.ireCourses = new SortedList();

            // Values are boxed doubles from Math.Pow, so readers must unbox them as double; the
            // SortedList reorders keys alphabetically but the values keep the bit given by their
            // position in this call sequence.
            GlobalModule.ireCourses.Add("Ballinrobe", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Bellewstown", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Clonmel", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Cork", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Curragh", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Down Royal", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Downpatrick", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Dundalk", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Fairyhouse", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Galway", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Gowran Park", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Kilbeggan", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Killarney", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Laytown", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Leopardstown", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Limerick", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Listowel", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Naas", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Navan", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Punchestown", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Roscommon", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Sligo", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Thurles", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Tipperary", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Tralee", Math.Pow(2, (cntr++)));
            GlobalModule.ireCourses.Add("Tramore", Math.Pow(2, (cntr++)));
            // Wexford is the 27th Add and gets 2^26 = 67108864, the largest Irish value.
            GlobalModule.ireCourses.Add("Wexford", Math.Pow(2, (cntr++)));
        }

        #endregion

        #region USA Courses

        /// <summary>
        /// Divided into 4 sections so we can create options
        /// to check combinations of USA Courses
        /// </summary>
        private static void InitialiseUSACourses()
        {
            // Four lists are used because each one restarts its bits at 1, so a combined value is
            // only meaningful together with the list it came from.
            GlobalModule.usaCourses1 = new SortedList();
            GlobalModule.usaCourses2 = new SortedList();
            GlobalModule.usaCourses3 = new SortedList();
            GlobalModule.usaCourses4 = new SortedList();

            // Group 1 holds 18 courses, valued 2^0 to 2^17.
            int cntr = 0;
            GlobalModule.usaCourses1.Add("Albuquerque", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Aqueduct", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Arapahoe Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Arlington Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Assiniboia Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Atlantic City", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Bay Meadows", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Belmont Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Beulah Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Blue Ribbon Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Calder Race Course", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Canterbury Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Charles Town Racing", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Churchill Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Colonial Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Del Mar", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses1.Add("Delta Downs", Math.Pow(2, (cntr++)));
            // Delaware County Fair is added after Delta Downs, so it gets 2^17 = 131072 while
            // Delta Downs gets 65536, even though the SortedList places Delaware first; walking
            // the list by index therefore does not give ascending values here.
            GlobalModule.usaCourses1.Add("Delaware County Fair", Math.Pow(2, (cntr++)));

            // Restarting the counter gives group 2 its own bit range starting again at 1, so
            // values overlap with group 1 and cannot be mixed with it.
            cntr = 0;
            GlobalModule.usaCourses2.Add("Ellis Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Emerald Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Evangeline Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fair Grounds", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fair Meadows", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fairmount Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fairplex Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Far Hills", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Ferndale", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Finger Lakes", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fonner Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fort Erie", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Fresno Fair", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Golden Gate Fields", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Great Lakes Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Gulfstream Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Hastings", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Hawthorne", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Hialeah", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Hollywood Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Hoosier Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Horsemens Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Indiana Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Keeneland", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Kentucky Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Laurel Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Les Bois Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Lone Star Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses2.Add("Los Alamitos", Math.Pow(2, (cntr++)));
            // Louisiana Downs is the 30th entry in group 2 and gets 2^29 = 536870912.
            GlobalModule.usaCourses2.Add("Louisiana Downs", Math.Pow(2, (cntr++)));

            // Group 3 has 32 entries, so its values reach 2^31.
            cntr = 0;
            GlobalModule.usaCourses3.Add("Marquis Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Meadowlands", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Monmouth Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Mountaineer Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Northlands Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Oak Tree @ Santa", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Oaklawn Park", Math.Pow(2, (cntr++)));
            // Philadelphia (2^7 = 128) is added before Penn National (2^8 = 256), although the
            // SortedList key order puts Penn National first.
            GlobalModule.usaCourses3.Add("Philadelphia", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Penn National", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Pimlico", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Playfair", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Pleasanton", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Portland Meadows", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Prairie Meadows", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Presque Isle Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Remington Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Retama Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Rillito Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("River Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Rockingham Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Ruidoso Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Sacramento", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Sam Houston", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Santa Anita", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Santa Rosa", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Saratoga", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Solano", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Sportsmans Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Stockton", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Suffolk Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses3.Add("Sunland Park", Math.Pow(2, (cntr++)));
            // Sun Ray Park is the 32nd Add and gets 2^31 = 2147483648, one more than int.MaxValue,
            // so a combined group 3 value needs a type at least as wide as uint or long to hold
            // it.
            GlobalModule.usaCourses3.Add("Sun Ray Park", Math.Pow(2, (cntr++)));

            // Group 4 restarts at 1 and holds 10 courses, valued 2^0 to 2^9.
            cntr = 0;
            GlobalModule.usaCourses4.Add("Tampa Bay Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Thistledown", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Turf Paradise", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Turfway Park", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Will Rogers Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Woodbine", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Woodlands", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Yavapai Downs", Math.Pow(2, (cntr++)));
            GlobalModule.usaCourses4.Add("Zia Park", Math.Pow(2, (cntr++)));
            // Dover Downs is added last and gets 2^9 = 512, yet it sorts first among this group's
            // keys.
            GlobalModule.usaCourses4.Add("Dover Downs", Math.Pow(2, (cntr++)));
        }

        #endregion

        #region RSA Courses
        /// <summary>
        /// Fills GlobalModule.rsaCourses with 14 courses valued 2^0 up to 2^13, in the same way as
        /// the Irish list.
        /// </summary>
        private static void InitialiseRSACourses()
        {
            // The counter starts at 0 so Arlington, the first Add, gets 1.
            int cntr = 0;

            // A fresh list replaces any earlier one, so calling this again does not hit the
            // duplicate-key exception from Add.
            GlobalModule.rsaCourses = new SortedList();

            GlobalModule.rsaCourses.Add("Arlington", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Bloemfontein", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Borrowdale", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Clairwood", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Durbanville", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Fairview", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Flamingo Park", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Gosforth", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Greyville", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Kenilworth", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Newmarket", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Scottsville", Math.Pow(2, (cntr++)));
            GlobalModule.rsaCourses.Add("Turffontein", Math.Pow(2, (cntr++)));
            // Vaal is the 14th Add and gets 2^13 = 8192, so every sum of these values stays below
            // 16384.
            GlobalModule.rsaCourses.Add("Vaal", Math.Pow(2, (cntr++)));
        }
        #endregion
    }
}
