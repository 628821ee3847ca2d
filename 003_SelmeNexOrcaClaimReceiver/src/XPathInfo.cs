/*
 * Pairs a property name with an XPath string. Both start empty, and nothing here checks either
 * value or links them.
 */
namespace SelmeNex.Orca.ClaimReceiver
{
    class XPathInfo
    {
        private string _propertyName = string.Empty;
        private string _xpath = string.Empty;

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
        public string XPath
        {
            get { return _xpath; }
            set { _xpath = value; }
        }


    }
}
