/*
 * Gathers static string helpers: full-width/half-width conversion through the Visual Basic
 * runtime, and a numeric-format check. It also parses comma-tolerant text into int, long, double,
 * decimal and float, returning a fallback the caller chooses. Length, substring, removal and
 * padding work in Shift_JIS bytes, and an upper-casing helper also enlarges small kana. The
 * byte-based helpers build on GetLengthB, and the two padding methods share one private routine.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace VelviTo
{
    /// <summary>
    /// 文字列処理に関するユーティリティクラスです。
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// 文字列の各文字の種類を変換するために、使用する変換書式を列挙した列挙体です。
        /// </summary>
        public enum ConvertType
        {
            /// <summary>
            /// 文字列の各文字を全角に変換します。
            /// </summary>
            Wide,

            /// <summary>
            /// 文字列の各文字を半角に変換します。
            /// </summary>
            Narrow
        }

        /// <summary>
        /// パディング位置を表します。
        /// </summary>
        private enum PaddingPosition
        {
            Right,
            Left
        }

        #region "半角全角変換関連"

        /// <summary>
        /// [VBランタイム] で、文字列の各文字の種類を変換します。
        /// </summary>
        /// <param name="str">変換する文字列</param>
        /// <param name="type">適用する変換書式</param>
        /// <returns></returns>
        public static string StringConvert(string str, ConvertType type)
        {
            // Starts as the input, so a type value outside the two handled cases returns the
            // string unchanged.
            string strConvert = str;

            switch (type)
            {
                case ConvertType.Narrow:
                    // Narrow turns full-width characters such as "ＡＢ１" into "AB1", and Wide does
                    // the reverse.
                    strConvert = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                    break;

                case ConvertType.Wide:
                    strConvert = Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.Wide, 0);
                    break;
            }

            return strConvert;
        }
        #endregion

        #region "数値文字列を各数値型変換するメソッド"

        /// <summary>
        /// 指定された文字列が、数値の形式かを調べます。
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsNumeric(string val)
        {
            bool ret = false;

            // Null returns false.
            if (val != null)
            {
                //マイナス記号と、整数部と、小数点と、小数部が0以上続く
                string pattern = @"^-?[0-9]+$|^-?[0-9]+\.?[0-9]+$";
                // The first alternative accepts integers such as "-42". The second needs at least
                // two digits with an optional point between them, so "1.5" and "-0.25" match while
                // "1.", ".5", "+1" and "1,000" do not.
                Regex r = new Regex(pattern);
                if (r.IsMatch(val))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値文字列をInt32型の数値に変換します。
        /// </summary>
        /// <param name="val">変換する文字列</param>
        /// <param name="errorCase">戻り値のデフォルト値(数値文字列でない場合等に、返却されます。)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static int ParseInt(string val, int errorCase)
        {
            int ret = errorCase;

            if (val != null)
            {
                // Commas are removed first, so "1,234" becomes "1234" and parses to 1234; commas
                // anywhere are dropped, so "1,2,3" gives 123.
                val = val.Replace(",", "");

                if (IsNumeric(val))
                {
                    // TryParse returns errorCase for text that matches the pattern but is not an
                    // int, such as "1.5", or that overflows, such as "3000000000".
                    ret = int.TryParse(val, out int parsed) ? parsed : errorCase;
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値文字列をLong型の数値に変換します。
        /// </summary>
        /// <param name="val">変換する文字列</param>
        /// <param name="errorCase">戻り値のデフォルト値(数値文字列でない場合等に、返却されます。)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static long ParseLong(string val, long errorCase)
        {
            long ret = errorCase;

            if (val != null)
            {
                val = val.Replace(",", "");

                if (IsNumeric(val))
                {
                    // As in ParseInt, a value with a decimal point or beyond the long range
                    // returns errorCase.
                    ret = long.TryParse(val, out long parsed) ? parsed : errorCase;
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値文字列をDouble型の数値に変換します。
        /// </summary>
        /// <param name="val">変換する文字列</param>
        /// <param name="errorCase">戻り値のデフォルト値(数値文字列でない場合等に、返却されます。)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static double ParseDouble(string val, double errorCase)
        {
            double ret = errorCase;

            if (val != null)
            {
                val = val.Replace(",", "");

                if (IsNumeric(val))
                {
                    // Once the pattern matches, double.Parse converts the text directly under the
                    // current culture, with no TryParse step.
                    ret = double.Parse(val);
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値文字列をDecimal型の数値に変換します。
        /// </summary>
        /// <param name="val">変換する文字列</param>
        /// <param name="errorCase">戻り値のデフォルト値(数値文字列でない場合等に、返却されます。)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static decimal ParseDecimal(string val, decimal errorCase)
        {
            decimal ret = errorCase;

            if (val != null)
            {
                val = val.Replace(",", "");

                if (IsNumeric(val))
                {
                    // decimal.Parse is called directly, so "1,234.50" becomes 1234.50 after the
                    // commas are removed.
                    ret = decimal.Parse(val);
                }
            }

            return ret;
        }

        /// <summary>
        /// 数値文字列をFloat型の数値に変換します。
        /// </summary>
        /// <param name="val">変換する文字列</param>
        /// <param name="errorCase">戻り値のデフォルト値(数値文字列でない場合等に、返却されます。)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static float ParseFloat(string val, float errorCase)
        {
            float ret = errorCase;

            if (val != null)
            {
                val = val.Replace(",", "");

                if (IsNumeric(val))
                {
                    // float.Parse converts directly, and the value keeps only float precision.
                    ret = float.Parse(val);
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// バイナリを出力する場合、ShiftJISヘのエンコードで失敗するため、
        /// この関数で対策。
        /// 標準ライブラリにあってもいいとは思うが‥‥‥
        /// </summary>
        /// <param name="targetString"></param>
        /// <returns></returns>
        public static string EncodeToUTF8(string targetString)
        {
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            char[] chars = targetString.ToCharArray();

            // Each char is cut to its low byte, treating the input as one byte per character, and
            // the bytes are then decoded as UTF-8. ASCII text such as "abc" comes back unchanged,
            // and the high byte of any character above U+00FF is discarded.
            byte[] bytes = new byte[chars.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                bytes[i] = (byte)chars[i];
            }

            return enc.GetString(bytes);
        }

        /// <summary>
        /// Shift_JISでのバイト数を取得する GetLengthB
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static int GetLengthB(string target)
        {
            try
            {
                //半角＝1byte
                //全角＝2byte
                //文字列の実際のbyte数を調べて返す
                return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(target);
            }
            catch
            {
                // Any failure from the encoding lookup or the count, for instance a null target,
                // is reported as 0 bytes.
                return 0;
            }
        }

        /// <summary>
        /// SubstringB
        /// </summary>
        /// <param name="target"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubstringB(string target, int length)
        {
            // Removes one character at a time from the end until the Shift_JIS size fits, so a
            // double-byte character is never split. For example, "あいう" (6 bytes) with length 3
            // becomes "あ" (2 bytes); text that already fits is returned as is.
            int len = GetLengthB(target);
            string trim = target;

            while (length < len)
            {
                trim = trim.Substring(0, trim.Length - 1);
                len = GetLengthB(trim);
            }

            return trim;
        }

        /// <summary>
        /// B指定のSubString 
        /// </summary>
        /// <param name="target"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SubstringB(string target, int startIndex, int length)
        {
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] bytes = sjisEnc.GetBytes(target);

            // startIndex and length are byte offsets into the Shift_JIS bytes, not character
            // positions; a range past the end of the array makes GetString throw.
            return sjisEnc.GetString(bytes, startIndex, length);
        }


        public static string RemoveB(string target, int startIndex, int length)
        {
            // The first call is the two-argument SubstringB, so startIndex acts as a byte length
            // for the kept prefix, which is then followed by everything after startIndex + length
            // bytes. For example, "abcdef" with startIndex 2 and length 3 gives "ab" + "f" =
            // "abf".
            return SubstringB(target, startIndex)
                + SubstringB(target, startIndex + length, GetLengthB(target) - (startIndex + length));
        }

        /// <summary>
        /// 渡された文字列の右側に、指定の長さまで、指定文字を埋め込みます。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="length"></param>
        /// <param name="paddingChar"></param>
        /// <returns></returns>
        public static string PadRightB(string target, int length, char paddingChar)
        {
            return Padding(target, length, paddingChar, PaddingPosition.Right);
        }

        /// <summary>
        /// 渡された文字列の左側に、指定の長さまで、指定文字を埋め込みます。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="length"></param>
        /// <param name="paddingChar"></param>
        /// <returns></returns>
        public static string PadLeftB(string target, int length, char paddingChar)
        {
            return Padding(target, length, paddingChar, PaddingPosition.Left);
        }

        /// <summary>
        /// 指定された位置に、パディング処理を行った文字列を返します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="length"></param>
        /// <param name="paddingChar"></param>
        /// <param name="padPos">右詰めか、左詰めかを指定</param>
        /// <returns></returns>
        private static string Padding(string target, int length, char paddingChar, PaddingPosition padPos)
        {
            string padded = target;

            // The padding character must encode to exactly one Shift_JIS byte, so each one added
            // grows the byte length by one; a full-width character such as "＊" throws.
            int paddingCharLength = GetLengthB(paddingChar.ToString());
            if (paddingCharLength != 1)
            {
                throw new Exception("埋め込み文字は1バイトでなければいけません。");
            }

            int len = GetLengthB(target);
            if (len < length)
            {
                StringBuilder padding = new StringBuilder();
                padding.Append(target);

                // The loop runs length - len times, so "AB" padded to 5 bytes with a space gets
                // three characters: "AB   " on the right or "   AB" on the left. A target already
                // at or beyond length is returned unchanged.
                for (int i = len - 1; i < length - 1; i++)
                {
                    //追加
                    switch (padPos)
                    {
                        case PaddingPosition.Right:
                            padding.Append(paddingChar);
                            break;

                        case PaddingPosition.Left:
                            padding.Insert(0, paddingChar);
                            break;
                    }
                }

                padded = padding.ToString();
            }
            return padded;
        }

        /// <summary>
        /// 大文字
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static string ToUpper(string target)
        {
            // Latin letters are upper-cased first, then small kana in both full-width and
            // half-width forms become their normal-size forms, so "ｧッa" becomes "ｱツA".
            string hen = target.ToUpper();
            //カタカナ変換
            hen = hen.Replace("ァ", "ア");
            hen = hen.Replace("ｧ", "ｱ");
            hen = hen.Replace("ィ", "イ");
            hen = hen.Replace("ｨ", "ｲ");
            hen = hen.Replace("ゥ", "ウ");
            hen = hen.Replace("ｩ", "ｳ");
            hen = hen.Replace("ェ", "エ");
            hen = hen.Replace("ｪ", "ｴ");
            hen = hen.Replace("ォ", "オ");
            hen = hen.Replace("ｫ", "ｵ");
            hen = hen.Replace("ッ", "ツ");
            hen = hen.Replace("ｯ", "ﾂ");
            hen = hen.Replace("ャ", "ヤ");
            hen = hen.Replace("ｬ", "ﾔ");
            hen = hen.Replace("ュ", "ユ");
            hen = hen.Replace("ｭ", "ﾕ");
            hen = hen.Replace("ョ", "ヨ");
            hen = hen.Replace("ｮ", "ﾖ");

            return hen;
        }

        /// <summary>
        /// Objectを文字列に変換する(Nothingの場合は、String.Empty)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(object value)
        {
            // Null becomes an empty string; any other value uses its own ToString, which for
            // DBNull.Value also yields an empty string.
            if (value == null)
            {
                return string.Empty;
            }

            return value.ToString();
        }
    }
}
