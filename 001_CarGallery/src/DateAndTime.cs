using System;
using System.Globalization;
using System.Web;

namespace CarGallery
{
    public static class DateAndTime
    {
        static string year, month, day;
        static string hour, minute, second;
        static PersianCalendar pc = new PersianCalendar();

        private static void calculate()
        {
            year = DateTime.Now.Year.ToString();
            month = DateTime.Now.Month.ToString();
            day = DateTime.Now.Day.ToString();


            hour = DateTime.Now.Hour.ToString();

            minute = DateTime.Now.Minute.ToString();
            second = DateTime.Now.Second.ToString();


            if (month.Length == 1) month = "0" + month;
            if (day.Length == 1) day = "0" + day;
            if (hour.Length == 1) hour = "0" + hour;
            if (minute.Length == 1) minute = "0" + minute;
            if (second.Length == 1) second = "0" + second;

        }
        public static string getID()
        {
            calculate();
            return year + month + day + hour + minute+second;
        }

    }
}
