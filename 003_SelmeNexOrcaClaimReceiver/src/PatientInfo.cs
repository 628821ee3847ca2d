/*
 * Holds one patient's record and insurance details as strings. A string indexer lets code pick any
 * field by a name chosen at run time. Typed properties expose a few of the same fields, and both
 * paths read and write the same backing fields, so a value set one way is seen the other way.
 */
namespace SelmeNex.Orca.ClaimReceiver
{
    class PatientInfo
    {
        /// <summary>
        /// Every field starts as an empty string, so a key that was never set reads as empty rather
        /// than null. Assigning null through the setter does store null.
        /// </summary>
        private string _createDate = string.Empty;
        private string _doctorName = string.Empty;
        private string _department = string.Empty;
        private string _patientId = string.Empty;
        private string _patientName = string.Empty;
        private string _patientNamePhonetic = string.Empty;
        private string _patientBirthday = string.Empty;
        private string _patientSex = string.Empty;
        private string _patientZip = string.Empty;
        private string _patientAddress = string.Empty;
        private string _tel = string.Empty;

        private string _InsuranceClass = string.Empty;
        private string _InsuranceNumber = string.Empty;
        private string _InsuranceClientGroup = string.Empty;
        private string _InsuranceClientNumber = string.Empty;
        private string _InsuranceFamilyClass = string.Empty;

        private string _InsuranceStartDate = string.Empty;
        private string _InsuranceExpriredDate = string.Empty;

        private string _pubInsProviderName = string.Empty;
        private string _pubInsProvider = string.Empty;
        private string _pubInsRecipient = string.Empty;
        private string _pubInsStartDate = string.Empty;
        private string _pubInsExpiredDate = string.Empty;
        private string _pubInsPaymentRatio= string.Empty;

        /// <summary>
        /// Keys are matched exactly and case-sensitively against the case labels, so callers must
        /// spell them as written here, e.g. "PatientTel" for _tel and "PubInsExpriredDate" for
        /// _pubInsExpiredDate.
        /// </summary>
        public string this[string propertyName]
        {
        get 
        {
            // Any name without a case label falls through the switch and returns this empty
            // string; no exception is raised.
            string value = string.Empty;

            switch (propertyName) 
            {
            case "CreateDate":
                value = _createDate;
                break;
            case "DoctorName":
                value = _doctorName;
                break;
            case "Department":
                value = _department;
                break;
            case "PatientId":
                value = _patientId;
                break;
            case "PatientName":
                value = _patientName;
                break;
            case "PatientNamePhonetic":
                value = _patientNamePhonetic;
                break;
            case "PatientBirthday":
                value = _patientBirthday;
                break;
            case "PatientSex":
                value = _patientSex;
                break;
            case "PatientZip":
                value = _patientZip;
                break;
            case "PatientAddress":
                value = _patientAddress;
                break;
            case "PatientTel":
                value = _tel;
                break;
            case "InsuranceClass":
                value = _InsuranceClass;
                break;
            case "InsuranceNumber":
                value = _InsuranceNumber;
                break;
            case "InsuranceClientGroup":
                value = _InsuranceClientGroup;
                break;
            case "InsuranceClientNumber":
                value = _InsuranceClientNumber;
                break;
            case "InsuranceFamilyClass":
                value = _InsuranceFamilyClass;
                break;
            case "InsuranceStartDate":
                value = _InsuranceStartDate;
                break;
            case "InsuranceExpriredDate":
                value = _InsuranceExpriredDate;
                break;
            case "PubInsProviderName":
                value = _pubInsProviderName;
                break;
            case "PubInsProvider":
                value = _pubInsProvider;
                break;
            case "PubInsRecipient":
                value = _pubInsRecipient;
                break;
            case "PubInsStartDate":
                value = _pubInsStartDate;
                break;
            case "PubInsExpriredDate":
                value = _pubInsExpiredDate;
                break;
            case "PubInsPaymentRatio":
                value = _pubInsPaymentRatio;
                break;
            // "Blank" reads as an empty string, giving a name that always yields an empty value.
            case "Blank":
                value = "";
                break;
            }
            return value;
        }
        set
        {
            // Unknown names, including "Blank", match no case, so the assignment is silently
            // dropped.
            switch (propertyName)
            {
            case "CreateDate":
                _createDate = value;
                break;
            case "DoctorName":
                _doctorName = value;
                break;
            case "Department":
                _department = value;
                break;
            case "PatientId":
                _patientId = value;
                break;
            case "PatientName":
                _patientName = value;
                break;
            case "PatientNamePhonetic":
                _patientNamePhonetic = value;
                break;
            case "PatientBirthday":
                _patientBirthday = value;
                break;
            case "PatientSex":
                _patientSex = value;
                break;
            case "PatientZip":
                _patientZip = value;
                break;
            case "PatientAddress":
                _patientAddress = value;
                break;
            case "PatientTel":
                _tel = value;
                break;
            case "InsuranceClass":
                _InsuranceClass = value;
                break;
            case "InsuranceNumber":
                _InsuranceNumber = value;
                break;
            case "InsuranceClientGroup":
                _InsuranceClientGroup = value;
                break;
            case "InsuranceClientNumber":
                _InsuranceClientNumber = value;
                break;
            case "InsuranceFamilyClass":
                _InsuranceFamilyClass = value;
                break;
            case "InsuranceStartDate":
                _InsuranceStartDate = value;
                break;
            case "InsuranceExpriredDate":
                _InsuranceExpriredDate = value;
                break;
            case "PubInsProviderName":
                _pubInsProviderName = value;
                break;
            case "PubInsProvider":
                _pubInsProvider = value;
                break;
            case "PubInsRecipient":
                _pubInsRecipient = value;
                break;
            case "PubInsStartDate":
                _pubInsStartDate = value;
                break;
            case "PubInsExpriredDate":
                _pubInsExpiredDate = value;
                break;
            case "PubInsPaymentRatio":
                _pubInsPaymentRatio = value;
                break;
            }
        }
        }

        /// <summary>
        /// These properties cover only five of the indexer's fields; the rest are reachable only by
        /// name through the indexer.
        /// </summary>
        public string PatientId
        {
        get { return _patientId; }
        set { _patientId = value; }
        }

        public string PatientName
        {
            get { return _patientName; }
            set { _patientName = value; }
        }
        public string PatientNamePhonetic
        {
        get { return _patientNamePhonetic; }
        set { _patientNamePhonetic = value; }
        }
        public string PatientBirthday
        {
            get { return _patientBirthday; }
            set { _patientBirthday = value; }
        }
        public string PatientSex
        {
            get { return _patientSex; }
            set { _patientSex = value; }
        }


    }
}
