/*
 * Builds the XmlNamespaceManager that XPath queries over an MML/CLAIM document need, binding fixed
 * prefixes to the MML and CLAIM namespace URIs. The document passed to the constructor supplies
 * the name table.
 */
using System.Xml;

namespace SelmeNex.Orca.ClaimReceiver
{
    public class MmlUtil
    {
        /// <summary>
        /// The constructor replaces this initial document, so only the one passed in is ever used.
        /// </summary>
        private XmlDocument _xmlDoc = new XmlDocument();

        public MmlUtil(XmlDocument xmlDoc)
        {
            _xmlDoc = xmlDoc;
        }

        public XmlNamespaceManager XmlNamespaceManager
        {
            get
            {
                // A new manager is built on every read, so fetch it once into a local when running
                // several queries. Using the document's NameTable keeps its atomized names
                // consistent with the nodes being searched.
                XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(_xmlDoc.NameTable);

                // XPath matches by namespace URI, not prefix, so these prefixes need not equal the
                // ones in the incoming XML. A step such as mmlCm:Id finds the element under
                // whatever prefix the document uses for the Common URI.
                xmlnsManager.AddNamespace("mmlCm", "http://www.medxml.net/MML/SharedComponent/Common/1.0");
                xmlnsManager.AddNamespace("mmlPi", "http://www.medxml.net/MML/ContentModule/PatientInfo/1.0");
                xmlnsManager.AddNamespace("mmlNm", "http://www.medxml.net/MML/SharedComponent/Name/1.0");
                xmlnsManager.AddNamespace("mmlFc", "http://www.medxml.net/MML/SharedComponent/Facility/1.0");
                xmlnsManager.AddNamespace("mmlDp", "http://www.medxml.net/MML/SharedComponent/Department/1.0");
                xmlnsManager.AddNamespace("mmlAd", "http://www.medxml.net/MML/SharedComponent/Address/1.0");
                xmlnsManager.AddNamespace("mmlPh", "http://www.medxml.net/MML/SharedComponent/Phone/1.0");
                xmlnsManager.AddNamespace("mmlPsi", "http://www.medxml.net/MML/SharedComponent/PersonalizedInfo/1.0");
                xmlnsManager.AddNamespace("mmlCi", "http://www.medxml.net/MML/SharedComponent/CreatorInfo/1.0");
                xmlnsManager.AddNamespace("mmlBc", "http://www.medxml.net/MML/ContentModule/BaseClinic/1.0");
                xmlnsManager.AddNamespace("mmlFcl", "http://www.medxml.net/MML/ContentModule/FirstClinic/1.0");
                // Health insurance is bound to version 1.1 and the two claim prefixes to 2.1,
                // unlike the 1.0 entries. An element carrying a different version URI will not
                // match its prefix.
                xmlnsManager.AddNamespace("mmlHi", "http://www.medxml.net/MML/ContentModule/HealthInsurance/1.1");
                xmlnsManager.AddNamespace("mmlLs", "http://www.medxml.net/MML/ContentModule/Lifestyle/1.0");
                xmlnsManager.AddNamespace("mmlPc", "http://www.medxml.net/MML/ContentModule/ProgressCourse/1.0");
                xmlnsManager.AddNamespace("mmlRd", "http://www.medxml.net/MML/ContentModule/RegisteredDiagnosis/1.0");
                xmlnsManager.AddNamespace("mmlSg", "http://www.medxml.net/MML/ContentModule/Surgery/1.0");
                xmlnsManager.AddNamespace("mmlSm", "http://www.medxml.net/MML/ContentModule/Summary/1.0");
                xmlnsManager.AddNamespace("mmlLb", "http://www.medxml.net/MML/ContentModule/test/1.0");
                xmlnsManager.AddNamespace("mmlRp", "http://www.medxml.net/MML/ContentModule/report/1.0");
                xmlnsManager.AddNamespace("mmlRe", "http://www.medxml.net/MML/ContentModule/Referral/1.0");
                xmlnsManager.AddNamespace("mmlSc", "http://www.medxml.net/MML/SharedComponent/Security/1.0");

                xmlnsManager.AddNamespace("claim", "http://www.medxml.net/claim/claimModule/2.1");
                xmlnsManager.AddNamespace("claimA", "http://www.medxml.net/claim/claimAmountModule/2.1");

                return xmlnsManager;
            }
        }
    }
}
