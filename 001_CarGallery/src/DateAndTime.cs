/*
 * Builds a local-time stamp string for post ids; calculate fills per-thread fields, and getID
 * joins them.
 */
using System;
using System.Globalization;
using System.Web;

namespace CarGallery
{
    public static class DateAndTime
    {
        /// <summary>
        /// ThreadStatic gives each thread its own fields, so concurrent calls do not mix their
        /// values.
        /// </summary>
        [ThreadStatic] static string year, month, day;
        [ThreadStatic] static string hour, minute, second;
        static PersianCalendar pc = new PersianCalendar();

        private static void calculate()
        {
            DateTime now = DateTime.Now;
            year = now.Year.ToString();
            month = now.Month.ToString();
            day = now.Day.ToString();


            hour = now.Hour.ToString();

            minute = now.Minute.ToString();
            second = now.Second.ToString();


            if (month.Length == 1) month = "0" + month;
            if (day.Length == 1) day = "0" + day;
            if (hour.Length == 1) hour = "0" + hour;
            if (minute.Length == 1) minute = "0" + minute;
            if (second.Length == 1) second = "0" + second;

        }
        public static string getID()
        {
            calculate();
            // Month through second are padded to two digits; for example, 9:07:02 gives "090702"
            // at the end. Calls within the same second return the same string.
            return year + month + day + hour + minute+second;
        }

    }
}
