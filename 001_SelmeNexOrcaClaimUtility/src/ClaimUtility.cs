/*
 * Reads single values out of an MML XML document and returns them as strings, optionally
 * reformatted. A caller builds a ClaimUtility around a loaded XmlDocument, then calls GetItemValue
 * with a ClaimItem, a ConvertFunction and an integer argument. The switch there picks one fixed
 * absolute XPath per item. GetValue evaluates that XPath with prefixes bound by the
 * XmlNamespaceManager property, flattens the node's text and passes it to ValueConverter.Convert.
 * Items whose node is absent come back as an empty string without any conversion, so callers see
 * the same result for "missing" and "present but blank".
 */
using System;
using System.Xml;

namespace SelmeNex.Orca.ClaimUtility
{
    /// <summary>
    /// Processiongパラメータ生成列挙型の宣言です。
    /// </summary>
	public enum ClaimItem
    {
        /// <summary>
        /// Each member is mapped to exactly one XPath constant by name in the GetItemValue switch,
        /// not by numeric position, so reordering members does not change which element is read.
        /// </summary>
        PatientId,			//患者ID MMLファイル名
        CreateDate,			//作成日
        DoctorName,			//医師名
        Department,			//診療科
        PatientName,		//患者氏名
        PatientNamePhonetic,//患者氏名(フリガナ)
        PatientBirthday,	//患者生出年月日(yyyy-MM-dd)
        PatientSex,			//患者性別
        PatientZip,			//患者郵便番号
        PatientAddress,		//患者住所
        PatientTel,			//患者電話番号
        InsuranceClass,		//保険種別
        InsuranceNumber,	//記号／番号
        /// <summary>
        /// Group and number are read from separate clientId children, independently of the combined
        /// insuranceNumber element read for InsuranceNumber.
        /// </summary>
        InsuranceClientGroup,	//記号
        InsuranceClientNumber,	//番号
        InsuranceFamilyClass,	//本人家族区分
        InsuranceStartDate,		//保険情報：開始日
        InsuranceExpriredDate,	//保険情報：有効期限
		PubInsProviderName,	//公費情報：負担者名
		PubInsProvider,		//公費情報：保険者番号
		PubInsRecipient,	//公費情報：受給者番号
		PubInsStartDate,	//公費情報：公費開始日
		PubInsExpriredDate,	//公費情報：公費有効期限
		PubInsPaymentRatioFix,	//公費情報：額
		PubInsPaymentRatio,		//公費情報：割
	}

	/// <summary>
	/// Medical Version3からORCA用データを取りだします。
	/// </summary>
	public class ClaimUtility {

		/// <summary>
		/// MMLから情報を取り出します
		/// </summary>
		#region XPath

		private const string PATIENT_ID_XPATH 					= "/Mml/MmlHeader/masterId/mmlCm:Id";
		/// <summary>
		/// Selects an attribute of the root element rather than an element; the attribute node's
		/// InnerText is its value, so GetValue handles it the same way as element paths.
		/// </summary>
		private const string CREATE_DATE_XPATH					= "/Mml/@createDate";
		/// <summary>
		/// Only matches a docInfo whose contentModuleType is 'claim', and only the name whose
		/// repCode is 'I'; if the creator is recorded under another module type or repCode, the
		/// doctor name comes back empty.
		/// </summary>
		private const string DOCTOR_NAME_XPATH					= "/Mml/MmlBody/MmlModuleItem/docInfo[@contentModuleType='claim']/mmlCi:CreatorInfo/mmlPsi:PersonalizedInfo/mmlPsi:personName/mmlNm:Name[@mmlNm:repCode='I']/mmlNm:fullname";
		/// <summary>
		/// Same creator path as the doctor name, but reads the Department name with repCode 'I'.
		/// </summary>
		private const string DEPARTMENT_XPATH					= "/Mml/MmlBody/MmlModuleItem/docInfo[@contentModuleType='claim']/mmlCi:CreatorInfo/mmlPsi:PersonalizedInfo/mmlDp:Department/mmlDp:name[@mmlDp:repCode='I']";
		private const string PATIENT_NAME_XPATH					= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:personName/mmlNm:Name[@mmlNm:repCode='I']/mmlNm:fullname";
		/// <summary>
		/// Same path as the patient name except for repCode 'P', which selects the phonetic variant
		/// of the name; this is the value that the Phonetic conversion is meant to be applied to.
		/// </summary>
		private const string PATIENT_PHONETIC_XPATH				= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:personName/mmlNm:Name[@mmlNm:repCode='P']/mmlNm:fullname";
		private const string PATIENT_BIRTHDAY_XPATH				= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:birthday";
		private const string PATIENT_SEX_XPATH					= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:sex";
		private const string PATIENT_ZIP_XPATH					= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:addresses/mmlAd:Address[@mmlAd:repCode='I']/mmlAd:zip";
		private const string PATIENT_ADDRESS_XPATH				= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:addresses/mmlAd:Address[@mmlAd:repCode='I']/mmlAd:full";
		/// <summary>
		/// Has no repCode or type filter, so when several Phone elements exist, SelectSingleNode
		/// returns the memo of the first one in document order.
		/// </summary>
		private const string PATIENT_TEL_XPATH					= "/Mml/MmlBody/MmlModuleItem/content/mmlPi:PatientModule/mmlPi:phones/mmlPh:Phone/mmlPh:memo";
		private const string INSURANCE_CLASS_XPATH				= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:insuranceClass";
		private const string INSURANCE_NUMBER_XPATH				= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:insuranceNumber";
		private const string INSURANCE_CLIENT_GROUP_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:clientId/mmlHi:group";
		private const string INSURANCE_CLIENT_NUMBER_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:clientId/mmlHi:number";
		/// <summary>
		/// The familyClass text is expected to be a boolean-like "true"/"false" value;
		/// ConvertFunction.FamilyClass turns it into a code or a word.
		/// </summary>
		private const string FAMILY_CLASS_XPATH					= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:familyClass";
		private const string INSURANCE_START_DATE_XPATH			= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:startDate";
		private const string INSURANCE_EXPRIRE_DATE_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule/mmlHi:expiredDate";
		
		//公費情報関連取得用Xpath
		private	const string PUBLIC_INSURANCE_PROVIDER_NAME_XPATH	= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:providerName";
		private	const string PUBLIC_INSURANCE_PROVIDER_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:provider";
		private	const string PUBLIC_INSURANCE_RECIPIENT_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:recipient";
		private	const string PUBLIC_INSURANCE_START_DATE_XPATH		= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:startDate";
		private	const string PUBLIC_INSURANCE_EXPRIRED_DATE_XPATH	= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:expiredDate";
		/// <summary>
		/// This path and the next differ only in the ratioType attribute: 'fix' selects the
		/// fixed-amount form and 'ratio' the percentage form of paymentRatio.
		/// </summary>
		private	const string PUBLIC_INSURANCE_PAYMENT_RATIO_FIX_XPATH	= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:paymentRatio[@mmlHi:ratioType='fix']";
		private	const string PUBLIC_INSURANCE_PAYMENT_RATIO_XPATH	= "/Mml/MmlBody/MmlModuleItem/content/mmlHi:HealthInsuranceModule[@mmlHi:countryType='JPN']/mmlHi:publicInsurance/mmlHi:publicInsuranceItem[@mmlHi:priority='1']/mmlHi:paymentRatio[@mmlHi:ratioType='ratio']";

		
		#endregion

		#region フィールド
		/// <summary>
		/// The instance created here is replaced by the constructor argument, so lookups always run
		/// against the caller's document.
		/// </summary>
		private XmlDocument _xmldoc = new XmlDocument();
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="xmldoc">XMLデータ</param>
		public ClaimUtility(XmlDocument xmldoc)
		{
			// Holds the caller's document by reference; changes the caller makes to it later are
			// seen by later GetItemValue calls.
			_xmldoc = xmldoc;
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// XmlNamespaceManagerをロードする
		/// </summary>
		public XmlNamespaceManager XmlNamespaceManager
		{
			// A new manager is built on each read, so every GetValue call constructs and fills
			// one; it is created on the document's own NameTable, which XmlNamespaceManager
			// requires for use in SelectSingleNode on that document.
			get
			{
				XmlNamespaceManager xmlnsm = new XmlNamespaceManager(this._xmldoc.NameTable);

				//Common
				xmlnsm.AddNamespace("mmlCm", "http://www.medxml.net/MML/SharedComponent/Common/1.0");
				xmlnsm.AddNamespace("mmlPi", "http://www.medxml.net/MML/ContentModule/PatientInfo/1.0");
				xmlnsm.AddNamespace("mmlNm", "http://www.medxml.net/MML/SharedComponent/Name/1.0");
				xmlnsm.AddNamespace("mmlFc", "http://www.medxml.net/MML/SharedComponent/Facility/1.0");
				xmlnsm.AddNamespace("mmlDp", "http://www.medxml.net/MML/SharedComponent/Department/1.0");
				xmlnsm.AddNamespace("mmlAd", "http://www.medxml.net/MML/SharedComponent/Address/1.0");
				xmlnsm.AddNamespace("mmlPh", "http://www.medxml.net/MML/SharedComponent/Phone/1.0");
				xmlnsm.AddNamespace("mmlPsi", "http://www.medxml.net/MML/SharedComponent/PersonalizedInfo/1.0");
				xmlnsm.AddNamespace("mmlCi", "http://www.medxml.net/MML/SharedComponent/CreatorInfo/1.0");
				
				//ContentModule
				xmlnsm.AddNamespace("mmlBc", "http://www.medxml.net/MML/ContentModule/BaseClinic/1.0");
				xmlnsm.AddNamespace("mmlFcl", "http://www.medxml.net/MML/ContentModule/FirstClinic/1.0");
				// Unlike most other modules, HealthInsurance is bound to the 1.1 namespace;
				// documents using another URI for this module will yield empty strings for every
				// mmlHi-based item.
				xmlnsm.AddNamespace("mmlHi", "http://www.medxml.net/MML/ContentModule/HealthInsurance/1.1");
				xmlnsm.AddNamespace("mmlLs", "http://www.medxml.net/MML/ContentModule/Lifestyle/1.0");
				xmlnsm.AddNamespace("mmlPc", "http://www.medxml.net/MML/ContentModule/ProgressCourse/1.0");
				xmlnsm.AddNamespace("mmlRd", "http://www.medxml.net/MML/ContentModule/RegisteredDiagnosis/1.0");
				xmlnsm.AddNamespace("mmlSg", "http://www.medxml.net/MML/ContentModule/Surgery/1.0");
				xmlnsm.AddNamespace("mmlSm", "http://www.medxml.net/MML/ContentModule/Summary/1.0");
				xmlnsm.AddNamespace("mmlLb", "http://www.medxml.net/MML/ContentModule/test/1.0");
				xmlnsm.AddNamespace("mmlRp", "http://www.medxml.net/MML/ContentModule/report/1.0");
				xmlnsm.AddNamespace("mmlRe", "http://www.medxml.net/MML/ContentModule/Referral/1.0");

				//SharedComponent
				xmlnsm.AddNamespace("mmlSc", "http://www.medxml.net/MML/SharedComponent/Security/1.0");
				
				//Module
				xmlnsm.AddNamespace("claim", "http://www.medxml.net/claim/claimModule/2.1");
				xmlnsm.AddNamespace("claimA", "http://www.medxml.net/claim/claimAmountModule/2.1");
                
				// The returned manager is independent of any earlier one, so callers may add
				// further prefixes to it without affecting other lookups.
				return xmlnsm;
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 要素をString型で取得するメソッド
		/// </summary>
		/// <param name="item">表示項目</param>
		/// <param name="convFunc">変換ファンクション</param>
		/// <param name="argument">変換引数</param>
		/// <returns></returns>
		public string GetItemValue(ClaimItem item,ConvertFunction convFunc,int argument)
		{
			// Stays empty for any value that has no case below, such as an integer cast to
			// ClaimItem outside the declared members.
			string ret = string.Empty;

			// Every case forwards convFunc and argument unchanged; only the XPath differs between
			// cases.
			switch( item )
			{
				case ClaimItem.PatientId :
					ret = GetValue(PATIENT_ID_XPATH,convFunc,argument);
					break;
				case ClaimItem.CreateDate :
					ret = GetValue(CREATE_DATE_XPATH,convFunc,argument);
					break;
				case ClaimItem.DoctorName:
					ret = GetValue(DOCTOR_NAME_XPATH,convFunc,argument);
					break;
				case ClaimItem.Department:
					ret = GetValue(DEPARTMENT_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientName:
					ret = GetValue(PATIENT_NAME_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientNamePhonetic:
					ret = GetValue(PATIENT_PHONETIC_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientBirthday:
					ret = GetValue(PATIENT_BIRTHDAY_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientSex:
					ret = GetValue(PATIENT_SEX_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientZip:
					ret = GetValue(PATIENT_ZIP_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientAddress:
					ret = GetValue(PATIENT_ADDRESS_XPATH,convFunc,argument);
					break;
				case ClaimItem.PatientTel:
					ret = GetValue(PATIENT_TEL_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceClass:
					ret = GetValue(INSURANCE_CLASS_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceNumber:
					ret = GetValue(INSURANCE_NUMBER_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceClientGroup:
					ret = GetValue(INSURANCE_CLIENT_GROUP_XPATH ,convFunc,argument);
					break;
				case ClaimItem.InsuranceClientNumber:
					ret = GetValue(INSURANCE_CLIENT_NUMBER_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceFamilyClass:
					ret = GetValue(FAMILY_CLASS_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceStartDate:
					ret = GetValue(INSURANCE_START_DATE_XPATH,convFunc,argument);
					break;
				case ClaimItem.InsuranceExpriredDate:
					ret = GetValue(INSURANCE_EXPRIRE_DATE_XPATH,convFunc,argument);
					break;
				case ClaimItem.PubInsProviderName:
					ret = GetValue(PUBLIC_INSURANCE_PROVIDER_NAME_XPATH ,convFunc,argument);
					break;
				case ClaimItem.PubInsProvider:
					ret = GetValue(PUBLIC_INSURANCE_PROVIDER_XPATH ,convFunc,argument);
					break;
				case ClaimItem.PubInsRecipient:
					ret = GetValue(PUBLIC_INSURANCE_RECIPIENT_XPATH ,convFunc,argument);
					break;
				case ClaimItem.PubInsStartDate:
					ret = GetValue(PUBLIC_INSURANCE_START_DATE_XPATH,convFunc,argument);
					break;
				case ClaimItem.PubInsExpriredDate:
					ret = GetValue(PUBLIC_INSURANCE_EXPRIRED_DATE_XPATH,convFunc,argument);
					break;
				case ClaimItem.PubInsPaymentRatioFix:
					ret = GetValue(PUBLIC_INSURANCE_PAYMENT_RATIO_FIX_XPATH ,convFunc,argument);
					break;
				case ClaimItem.PubInsPaymentRatio:
					ret = GetValue(PUBLIC_INSURANCE_PAYMENT_RATIO_XPATH ,convFunc,argument);
					break;
			}

			return ret;
		}


		/// <summary>
		/// XPathに指定した値を取得するメソッドです
		/// </summary>
		/// <param name="xpath">XPath文字列</param>
		/// <param name="convFunc">変換ファンクション</param>
		/// <param name="argument">変換引数</param>
		/// <returns>値</returns>
		private string GetValue(string xpath, ConvertFunction convFunc, int argument) 
		{
			// Remains empty when no node matches; in that case ValueConverter.Convert is not
			// called, so for example Padding does not produce a string of zeros for a missing
			// element.
			string retVal = string.Empty;

			// Get the document element
			XmlElement  docEle = _xmldoc.DocumentElement;

			//要素をStringで取得
			XmlNode node = docEle.SelectSingleNode(xpath, XmlNamespaceManager);

			// The XPaths are absolute, so starting from DocumentElement still evaluates from the
			// document root; the document must be loaded and have a root element for
			// DocumentElement to be usable, and only the first match in document order is used.
			if (node != null) 
			{
				// InnerText joins the text of all descendants; Trim removes outer whitespace and
				// then every "\n" is removed, while "\r" and tabs inside the text remain. Example:
				// "  Tokyo\n Chuo " becomes "Tokyo\n Chuo" after Trim and "Tokyo Chuo" after
				// Replace.
				retVal = node.InnerText.Trim().Replace("\n", "");

				//変換ファンクション
				retVal = ValueConverter.Convert(retVal , convFunc , argument);
			}

			// Exceptions thrown by the converter, such as a date that cannot be parsed, propagate
			// to the caller of GetItemValue.
			return retVal;
		}
		#endregion
	}
}
