/*
 * Reformats strings taken from MML into the codes and formats the callers need. Convert dispatches
 * on ConvertFunction, and the integer argument then chooses the output variant inside each
 * converter. For ConvertFunction.none and any argument a converter does not handle, the input
 * comes back unchanged, except CalcAge, which returns an empty string. Date and age conversions
 * parse with DateTime.Parse in the current culture, so unparseable input throws instead of being
 * returned.
 */
using System;
using System.Globalization;
using VelviTo;
using Microsoft.VisualBasic;

namespace SelmeNex.Orca.ClaimUtility
{
	/// <summary>
	/// ValueConverterパラメータ生成列挙型の宣言です。
	/// </summary>
	public enum ConvertFunction
	{
		Padding,	//ゼロ前詰め
		Phonetic,	//かな
		Sex,		//性別
		Date,		//日付
		FamilyClass,//本人家族区分
		Age,		//年齢
		none,		//なし
	}

	/// <summary>
	/// 値を変換するクラスです。
	/// </summary>
	public class ValueConverter {
		#region メソッド

		/// <summary>
		///引き渡されたパラメータに従い、文字列を変換します
		/// </summary>
		/// <param name="val">変更元文字列</param>
		/// <param name="function">変換ファンクション</param>
		/// <param name="argument">変換引数</param>
		/// <returns>変換後文字列</returns>
		public static string Convert(string val, ConvertFunction function, int argument)
		{

			// Starts as the input so that ConvertFunction.none, or any value without a case,
			// returns the text untouched.
			string ret = val;

			switch (function) {
			//ゼロ前詰め
			case ConvertFunction.Padding:
				ret = ConvertPadding(val, argument);
				break;
			//ふりがな
			case ConvertFunction.Phonetic:
				ret = ConvertPhonetic(val, argument);
				break;
			//性別
			case ConvertFunction.Sex :
				ret = ConvertSex(val, argument);
				break;
			//日付
			case ConvertFunction.Date :
				ret = ConvertDate(val, argument);
				break;
			//本人家族区分
			case ConvertFunction.FamilyClass :
				ret = ConvertFamilyClass(val, argument);
				break;
			//年齢
			case ConvertFunction.Age :
				ret = CalcAge(val, argument);
				break;
			}

			return ret;
		}

		/// <summary>
		/// 指定した数字をゼロ前詰めの文字列に変換します
		/// </summary>
		/// <param name="val">変更元文字列</param>
		/// <param name="argument">引数(桁数)</param>
		/// <returns>変換後文字列(ゼロ前詰め)</returns>
		private static string ConvertPadding(string val, int argument)
		{		

			// Parsing and re-printing drops existing leading zeros before padding, and PadLeft
			// never truncates. Example: "007" with argument 2 gives "07", and "1234567" with
			// argument 5 stays "1234567".
			return StringUtil.ParseLong(val, 0L).ToString().PadLeft(argument, '0');
		}

		/// <summary>
		/// ふりがなをひらがな、または半角に変換します
		/// </summary>
		/// <param name="phonetic">ふりがな</param>
		/// <param name="argument">変換引数(1:ひらがな 2:半角)</param>
		/// <returns>変換後文字列</returns>
		private static string ConvertPhonetic(string phonetic, int argument)
		{
			string ret = phonetic;

			// Argument 1 turns katakana into hiragana and argument 2 turns full-width characters
			// into half-width; any other argument leaves the reading as it is.
			switch (argument) {
				case 1 :
					ret = Strings.StrConv(phonetic, VbStrConv.Hiragana, 0);
					break;
				case 2 :
					ret = Strings.StrConv(phonetic, VbStrConv.Narrow, 0);
					break;
			}

			return ret;
		}

		/// <summary>
		/// MML性別コードをORCA用に変換します
		/// </summary>
		/// <param name="sex">MML性別コード</param>
		/// <param name="argument">ORCA性別タイプ</param>
		/// <returns>変換後文字列</returns>
		private static string ConvertSex(string sex, int argument)
		{
			string ret = sex;

			// Matching is exact and case-sensitive on "male" and "female", and sex must not be
			// null. Scheme 3 reverses scheme 1: male gives "2" and female "1". Unknown values give
			// "9" in schemes 1 and 3 and "" in schemes 2 and 4.
			switch (argument) {
				//ORCA性別区分
				case 1 :
					if (sex.Equals("male")) {
						ret = "1";
					}						
					else if (sex.Equals("female")) {
						ret = "2";
					}
					else {
						ret = "9";
					}
					break;
				//K59設定取得[性別] 
				case 2 :
					if (sex.Equals("male")) {
						ret = "M";
					}						
					else if (sex.Equals("female")) {
						ret = "F";
					}
					else  {
						ret = "";
					}
					break;
				//HOKEN_MARKER
				case 3 :
					if (sex.Equals("male")) {
						ret = "2";
					}						
					else if (sex.Equals("female")) {
						ret = "1";
					}
					else {
						ret = "9";
					}
					break;
				//日本語
				case 4 :
					if (sex.Equals("male")) {
						ret = "男";
					}						
					else if (sex.Equals("female")) {
						ret = "女";
					}
					else {
						ret = "";
					}
					break;
			}

			return ret;

		}

		/// <summary>
		///MMLの日付フォーマットをORCA用に変換します
		/// </summary>
		/// <param name="dateString">MMLの日付文字列</param>
		/// <param name="argument">変換引数</param>
		/// <returns>変換後文字列</returns>
		private static string ConvertDate(string dateString, int argument)
		{
			string ret = dateString;

			// An empty string is returned as is without parsing; any non-empty text must be
			// parseable by DateTime.Parse or a FormatException is thrown, even for arguments that
			// leave the value unchanged.
			if (dateString.Length > 0)
			{
				System.DateTime dt = System.DateTime.Parse(dateString);
				CultureInfo ci = DateTimeUtil.JapaneseCulture;

				switch (argument) 
				{
					// These arguments, like any argument not listed, return the original text
					// unchanged after the parse succeeds.
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 19:
					case 20:
						break;
					case 1:			//西暦文字列(yyyyMMdd形式)
						ret = dt.ToString("yyyyMMdd");
						break;
					case 2:			//西暦文字列(yyyy/MM/dd形式)
						ret = dt.ToString("yyyy/MM/dd");
						break;
					case 3:			//西暦文字列(yyyy/MM/dd HH:mm:ss形式)
						ret = dt.ToString("yyyy/MM/dd HH:mm:ss");
						break;
					case 11:		//西暦
						ret = dt.ToString("yyyy");
						break;
					case 12:		//西暦(yy形式)
						ret = dt.ToString("yy");
						break;
					case 13:		//和暦(gyy形式)
						// Era output for cases 13 to 18 depends on the calendar carried by
						// DateTimeUtil.JapaneseCulture; the Gregorian cases use the current
						// culture.
						ret = dt.ToString("gyy", ci);
						break;
					case 14:		//和暦(gy形式)
						ret = dt.ToString("gy", ci);
						break;
					case 15:		//和暦(gg形式)
						ret = dt.ToString("gg", ci);
						break;
					case 16:		//和暦-全角(eyy形式)
						ret = DateTimeUtil.Format(dt, "eyy", ci);
						break;
					case 17:		//和暦-全角(ey形式)
						ret = DateTimeUtil.Format(dt, "ey", ci);
						break;
					case 18:		//和暦-全角(e形式)
						// Keeps only the first character of the "ey" result, so this case requires
						// that result to be non-empty.
						ret = DateTimeUtil.Format(dt, "ey", ci).Substring(0,1);
						break;
					case 21:		//月(MM形式)
						ret = dt.ToString("MM");
						break;
					case 22:		//月(M形式)
						// Has no leading zero, unlike case 21: month 3 gives "3" here and "03"
						// there; cases 31 and 32 differ in the same way for the day.
						ret = dt.Month.ToString();
						break;
					case 31:		//日(dd形式)
						ret = dt.ToString("dd");
						break;
					case 32:		//日(d形式)
						ret = dt.Day.ToString();
						break;
				}
			}

			return ret;

		}

		/// <summary>
		/// Boolean値をORCA向けの文字列に変換します
		/// </summary>
		/// <param name="familyClass">Boolean値(本人フラグ)</param>
		/// <param name="argument">変換引数</param>
		/// <returns>変換後文字列</returns>
		private static string ConvertFamilyClass(string familyClass, int argument)
		{
			// Input other than "true" or "false" in any letter case is returned unchanged, as is
			// any argument other than 1 or 2.
			string ret = familyClass;

			switch (argument) 
			{
				case 1:		//ORCA用
					if (familyClass.ToLower().Equals("true")){
						ret = "1";
					}else if (familyClass.ToLower().Equals("false")){
						ret = "2";
					}
					break;
				case 2 :	//日本語
					if (familyClass.ToLower().Equals("true")){
						ret = "本人";
					}else if (familyClass.ToLower().Equals("false")){
						ret = "家族";
					}
					break;
			}

			return ret;
		}

		/// <summary>
		/// 年齢を計算します
		/// </summary>
		/// <param name="date">生年月日</param>
		/// <param name="argument">引数(年齢加算対象年度)</param>
		/// <returns>年齢</returns>
		private static string CalcAge(string date, int argument)
		{
			// Stays empty for arguments other than 1 and 2; the birth date is parsed before the
			// switch, so an empty or invalid date throws whatever the argument is.
			string ret = "";
			System.DateTime birth = System.DateTime.Parse(date);
			

			switch (argument) 
			{
				case 1:			//普通に年度を求められた場合は年齢加算無し
					System.DateTime now = System.DateTime.Today;
					ret = CalcAge(birth, now).ToString();
					break;
				case 2:			//年度年齢とられた場合は年度年齢毎に加算。いつ計算しても年度はじめの年齢
					System.DateTime endDay;
					//今月が３以下だったら現在の年から加算切り替え
					if (System.DateTime.Today.Month <= 3) { 
						endDay = new DateTime(System.DateTime.Today.Year, 3, 31);
					} else {
						endDay = new DateTime(System.DateTime.Today.Year + 1, 3, 31);
					}
					
					ret = CalcAge(birth,endDay).ToString();
					break;
			}
			
			return ret;
		}

		/// <summary>
		/// 誕生日、年齢を求める日付を指定して年齢を計算する
		/// </summary>
		/// <param name="birthday">誕生日</param>
		/// <param name="now">年齢を求める日付</param>
		/// <returns>年齢</returns>
		public static int CalcAge(DateTime birthday,DateTime now)
		{	
			// Subtracts the years and then takes one off if the birthday has not yet come in the
			// target year. Example: born in month 3 on day 15, target month 3 day 14, year
			// difference 30 gives 29. A person born on February 29 is counted one year older only
			// from March 1 in non-leap years.
			int age = now.Year - birthday.Year;

			if (now.Month < birthday.Month || (now.Month == birthday.Month && now.Day < birthday.Day)) {
				age--;
			}

			return age;
		}
		#endregion
	}
}
