/*
 * Reads the first UniqueInvoiceID in the fu namespace from a response and returns its trimmed
 * text, or an empty string when the response has none.
 */
using System.Xml;

namespace FUSSoap.Fiscal
{
    public static class XmlDokumenti
    {
        public static string DohvatiJir(XmlDocument doc)
        {
            XmlNodeList eor = doc.GetElementsByTagName("UniqueInvoiceID", "http://www.fu.gov.si/");
            if (eor.Count == 0)
            {
                return "";
            }
            return eor[0].InnerText.Trim();
        }
    }
}
