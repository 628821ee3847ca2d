namespace SelmeNex.Orca.ClaimReceiver {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9" +
        ".0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999")]
        public int ReceivePort {
            get {
                return ((int)(this["ReceivePort"]));
            }
            set {
                this["ReceivePort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ReceiveCharCode {
            get {
                return ((string)(this["ReceiveCharCode"]));
            }
            set {
                this["ReceiveCharCode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClaimXmlSave {
            get {
                return ((bool)(this["ClaimXmlSave"]));
            }
            set {
                this["ClaimXmlSave"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ClaimXmlSaveDir {
            get {
                return ((string)(this["ClaimXmlSaveDir"]));
            }
            set {
                this["ClaimXmlSaveDir"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ClaimXmlFileNameLength {
            get {
                return ((int)(this["ClaimXmlFileNameLength"]));
            }
            set {
                this["ClaimXmlFileNameLength"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Log")]
        public string LogSaveDir {
            get {
                return ((string)(this["LogSaveDir"]));
            }
            set {
                this["LogSaveDir"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14")]
        public int LogSaveDays {
            get {
                return ((int)(this["LogSaveDays"]));
            }
            set {
                this["LogSaveDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int ErrorClaimXmlSaveDays {
            get {
                return ((int)(this["ErrorClaimXmlSaveDays"]));
            }
            set {
                this["ErrorClaimXmlSaveDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ExportConfigCount {
            get {
                return ((int)(this["ExportConfigCount"]));
            }
            set {
                this["ExportConfigCount"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV")]
        public string ExportType1 {
            get {
                return ((string)(this["ExportType1"]));
            }
            set {
                this["ExportType1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample.conf")]
        public string ExportConfigFileName1 {
            get {
                return ((string)(this["ExportConfigFileName1"]));
            }
            set {
                this["ExportConfigFileName1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WriteMode1 {
            get {
                return ((int)(this["WriteMode1"]));
            }
            set {
                this["WriteMode1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ExportFileSaveDir1 {
            get {
                return ((string)(this["ExportFileSaveDir1"]));
            }
            set {
                this["ExportFileSaveDir1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PatientInfo1.csv")]
        public string ExportFileName1 {
            get {
                return ((string)(this["ExportFileName1"]));
            }
            set {
                this["ExportFileName1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ExportFileNameLength1 {
            get {
                return ((int)(this["ExportFileNameLength1"]));
            }
            set {
                this["ExportFileNameLength1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ExportCharCode1 {
            get {
                return ((string)(this["ExportCharCode1"]));
            }
            set {
                this["ExportCharCode1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV")]
        public string ExportType2 {
            get {
                return ((string)(this["ExportType2"]));
            }
            set {
                this["ExportType2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample.conf")]
        public string ExportConfigFileName2 {
            get {
                return ((string)(this["ExportConfigFileName2"]));
            }
            set {
                this["ExportConfigFileName2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WriteMode2 {
            get {
                return ((int)(this["WriteMode2"]));
            }
            set {
                this["WriteMode2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ExportFileSaveDir2 {
            get {
                return ((string)(this["ExportFileSaveDir2"]));
            }
            set {
                this["ExportFileSaveDir2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PatientInfo2.csv")]
        public string ExportFileName2 {
            get {
                return ((string)(this["ExportFileName2"]));
            }
            set {
                this["ExportFileName2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ExportFileNameLength2 {
            get {
                return ((int)(this["ExportFileNameLength2"]));
            }
            set {
                this["ExportFileNameLength2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ExportCharCode2 {
            get {
                return ((string)(this["ExportCharCode2"]));
            }
            set {
                this["ExportCharCode2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV")]
        public string ExportType3 {
            get {
                return ((string)(this["ExportType3"]));
            }
            set {
                this["ExportType3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample.conf")]
        public string ExportConfigFileName3 {
            get {
                return ((string)(this["ExportConfigFileName3"]));
            }
            set {
                this["ExportConfigFileName3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WriteMode3 {
            get {
                return ((int)(this["WriteMode3"]));
            }
            set {
                this["WriteMode3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ExportFileSaveDir3 {
            get {
                return ((string)(this["ExportFileSaveDir3"]));
            }
            set {
                this["ExportFileSaveDir3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PatientInfo3.csv")]
        public string ExportFileName3 {
            get {
                return ((string)(this["ExportFileName3"]));
            }
            set {
                this["ExportFileName3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ExportFileNameLength3 {
            get {
                return ((int)(this["ExportFileNameLength3"]));
            }
            set {
                this["ExportFileNameLength3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ExportCharCode3 {
            get {
                return ((string)(this["ExportCharCode3"]));
            }
            set {
                this["ExportCharCode3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV")]
        public string ExportType4 {
            get {
                return ((string)(this["ExportType4"]));
            }
            set {
                this["ExportType4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample.conf")]
        public string ExportConfigFileName4 {
            get {
                return ((string)(this["ExportConfigFileName4"]));
            }
            set {
                this["ExportConfigFileName4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WriteMode4 {
            get {
                return ((int)(this["WriteMode4"]));
            }
            set {
                this["WriteMode4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ExportFileSaveDir4 {
            get {
                return ((string)(this["ExportFileSaveDir4"]));
            }
            set {
                this["ExportFileSaveDir4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PatientInfo4.csv")]
        public string ExportFileName4 {
            get {
                return ((string)(this["ExportFileName4"]));
            }
            set {
                this["ExportFileName4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ExportFileNameLength4 {
            get {
                return ((int)(this["ExportFileNameLength4"]));
            }
            set {
                this["ExportFileNameLength4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ExportCharCode4 {
            get {
                return ((string)(this["ExportCharCode4"]));
            }
            set {
                this["ExportCharCode4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CSV")]
        public string ExportType5 {
            get {
                return ((string)(this["ExportType5"]));
            }
            set {
                this["ExportType5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample.conf")]
        public string ExportConfigFileName5 {
            get {
                return ((string)(this["ExportConfigFileName5"]));
            }
            set {
                this["ExportConfigFileName5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WriteMode5 {
            get {
                return ((int)(this["WriteMode5"]));
            }
            set {
                this["WriteMode5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\ORCA\\ClaimReceiver\\Export")]
        public string ExportFileSaveDir5 {
            get {
                return ((string)(this["ExportFileSaveDir5"]));
            }
            set {
                this["ExportFileSaveDir5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PatientInfo5.csv")]
        public string ExportFileName5 {
            get {
                return ((string)(this["ExportFileName5"]));
            }
            set {
                this["ExportFileName5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int ExportFileNameLength5 {
            get {
                return ((int)(this["ExportFileNameLength5"]));
            }
            set {
                this["ExportFileNameLength5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Shift_JIS")]
        public string ExportCharCode5 {
            get {
                return ((string)(this["ExportCharCode5"]));
            }
            set {
                this["ExportCharCode5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Mml/MmlHeader/masterId/mmlCm:Id")]
        public string PatientIdXPath {
            get {
                return ((string)(this["PatientIdXPath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsReception {
            get {
                return ((bool)(this["IsReception"]));
            }
            set {
                this["IsReception"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsClaim {
            get {
                return ((bool)(this["IsClaim"]));
            }
            set {
                this["IsClaim"] = value;
            }
        }
    }
}
