/*
 * Collects static date helpers built around the Japanese calendar and Gregorian dates. It provides
 * era enums whose values match JapaneseCalendar era numbers, a CultureInfo that uses the Japanese
 * calendar, and checks for free-form and yyyyMMdd date text. It also computes an April-start
 * fiscal year and formats dates, turning runs of 'e' in a format string into the era letter. The
 * string Format overloads parse their input and delegate to the DateTime overload, which calls
 * GetShortEra for that letter.
 */
using System;
using System.Globalization;

namespace VelviTo
{
    /// <summary>
    /// 日時処理に関するユーティリティクラスです。
    /// </summary>
    public class DateTimeUtil
    {
        #region "00.年号enum"
        
        /// <summary>
        /// 年号を定義したenum
        /// </summary>
        public enum Era
        {
            /// <summary>
            /// Values match the era numbers returned by JapaneseCalendar.GetEra, so an era number
            /// can be cast straight to this enum.
            /// </summary>
            明治 = 1,
            大正 = 2,
            昭和 = 3,
            平成 = 4,
            令和 = 5
        }

        /// <summary>
        /// ShortEraを定義したenum
        /// </summary>
        public enum ShortEra
        {
            /// <summary>
            /// Uses the same numbering as Era; GetShortEra depends on it by casting GetEra's result
            /// to this enum and using the member name.
            /// </summary>
            M = 1,
            T = 2,
            S = 3,
            H = 4,
            R = 5
        }
        #endregion
        
        public DateTimeUtil()
        {
        }

        #region "01.和暦プロパティ"

        /// <summary>
        /// 和暦文化のCultureInfoを戻す
        /// (ex)CultureInfo ci = DateTimeUtil.JapaneseCulture;
        /// </summary>
        public static CultureInfo JapaneseCulture
        {
            // A new CultureInfo is built on each access; with its calendar set to
            // JapaneseCalendar, year patterns such as yy give the year within the era.
            get
            {
                CultureInfo culture = new CultureInfo("ja-JP", true);
                culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                return culture;
            }
        }
        #endregion

        /// <summary>
        /// 日付から、和暦の年号の略語を取得する。
        /// </summary>
        public static string GetShortEra(System.DateTime date)
        {
            System.Globalization.JapaneseCalendar calendar = new System.Globalization.JapaneseCalendar();
            // Dates outside the range JapaneseCalendar supports make GetEra throw. For example,
            // 2000-01-01 falls in era 4, so the result is "H".
            int kengen = calendar.GetEra(date);
            // An era number with no enum member comes back from ToString as the number itself.
            return ((ShortEra)kengen).ToString();
        }

        #region "日付かどうか"
        
        /// <summary>
        /// 渡された文字列が日付型に変更できるかどうか
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsDate(string date)
        {
            bool retVal = false;

            // Null or empty returns false without parsing; otherwise any text DateTime.Parse
            // accepts under the current culture counts as a date.
            if ((date != null) && (date.Length > 0))
            {
                try
                {
                    System.DateTime.Parse(date);
                    retVal = true;
                }
                catch
                {
                    //無視
                }
            }

            return retVal;
        }

        public static bool IsDateString(string date)
        {
            bool retVal = false;

            // Only exactly eight characters in yyyyMMdd order are tried, with slashes inserted:
            // "20240229" is checked as "2024/02/29" and passes, while "20230229" fails and returns
            // false.
            if ((date != null) && (date.Length > 0) && (date.Length == 8))
            {
                try
                {
                    string strDate = date.Substring(0, 4) + "/" + date.Substring(4, 2) + "/" + date.Substring(6, 2);
                    System.DateTime.Parse(strDate);
                    retVal = true;
                }
                catch
                {
                    //無視
                }
            }

            return retVal;
        }
        
        public static bool IsDate(int date)
        {
            bool retVal = false;

            // The number must have eight digits, so 20240131 is checked as "2024/01/31", while
            // 2024131 returns false without parsing.
            if (date.ToString().Length == 8)
            {
                try
                {
                    string strDate = date.ToString().Substring(0, 4)
                        + "/"
                        + date.ToString().Substring(4, 2)
                        + "/"
                        + date.ToString().Substring(6, 2);

                    System.DateTime.Parse(strDate);
                    retVal = true;
                }
                catch
                {
                    //無視
                }
            }

            return retVal;
        }
        #endregion

        #region "年度の取得"

        /// <summary>
        /// 年度を取得する。
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int GetFiscalYear(System.DateTime date)
        {
            int Year = date.Year;
            int Month = date.Month;

            int fiscalYear = Year;

            // The fiscal year starts in April, so January to March belong to the previous year:
            // 2024-03-31 gives 2023 and 2024-04-01 gives 2024.
            if (Month <= 3)
            {
                fiscalYear--;
            }

            return fiscalYear;
        }
        #endregion

        #region "フォーマット"

        public static string Format(DateTime val, string format, CultureInfo cultureInfo)
        {
            //和暦対応
            System.Text.RegularExpressions.Regex era = new System.Text.RegularExpressions.Regex("e+");
            // Every run of e anywhere in the format becomes the quoted era letter. So "eyy/MM/dd"
            // on 2000-05-01 with JapaneseCulture becomes "'H'yy/MM/dd" and prints H12/05/01.
            // GetShortEra runs even when the format has no e, so dates JapaneseCalendar cannot
            // handle throw here.
            return val.ToString(era.Replace(format, "'" + GetShortEra(val) + "'"), cultureInfo);
        }

        public static string Format(string val, string format, CultureInfo cultureInfo)
        {
            string retStr = string.Empty;

            // Null, empty and the placeholder "0000/00/00" yield an empty string; any other text
            // that DateTime.Parse rejects throws.
            if ((val != null) && (val.Length > 0) && (! val.Equals("0000/00/00")))
            {
                System.DateTime d = System.DateTime.Parse(val);
                retStr = DateTimeUtil.Format(d, format, cultureInfo);
            }

            return retStr;
        }

        public static string Format(string val, string format)
        {
            return Format(val, format, System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
