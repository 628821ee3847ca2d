using SelmeNex.Orca.ClaimUtility;

namespace SelmeNex.Orca.ClaimReceiver
{
    /// <summary>
    /// 出力項目定義ファイルの1行(プロパティ名,変換ファンクション,変換引数)を保持します。
    /// </summary>
    class ExportFieldInfo
    {
        private string _propertyName = string.Empty;
        private ConvertFunction _function = ConvertFunction.none;
        private int _argument = 0;

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
        public ConvertFunction Function
        {
            get { return _function; }
            set { _function = value; }
        }
        public int Argument
        {
            get { return _argument; }
            set { _argument = value; }
        }
    }
}
