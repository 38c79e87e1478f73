/*
 * Wraps a request body in a SOAP envelope, optionally signs it, and posts it over HTTPS with a
 * client certificate, returning the parsed answer. The three public methods build or serialize the
 * body and hand it to Poslji. Only invoice and business-premise requests are signed, by Podpisi,
 * which needs an element with Id "data" in the body. Poslji returns the server's XML, a locally
 * built fu:Error with code D980 when the HTTP exchange fails, or null on any other exception.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using FUSSoap.Shema;

namespace FUSSoap.Fiscal
{
    public class TlsSoap
    {
        private const string FursNs = "http://www.fu.gov.si/";

        public XmlDocument PosaljiEcho(string sEchoMsg)
        {
            string sTelo = "<fu:EchoRequest xmlns:fu=\"" + FursNs + "\">" + SecurityElement.Escape(sEchoMsg) + "</fu:EchoRequest>";
            return Poslji("/echo", sTelo, RegistrySettings.PrivateCertName, false);
        }
        public XmlDocument SendInvoice(InvoiceRequest oInvoiceReqst, string certName)
        {
            return Poslji("/invoices", oInvoiceReqst.Serialize(), certName, true);
        }
        public XmlDocument PosaljiPoslovniProstor(BusinessPremiseType oBusinessPremise, string certName)
        {
            BusinessPremiseRequest oRequest = new BusinessPremiseRequest();
            // Podpisi both references "#data" and searches for Id='data' to place the signature,
            // so this value must match there.
            oRequest.Id = "data";
            oRequest.Header = new HeaderType
            {
                DateTime = FiscalHelpers.DohvatiFormatiranoTrenutnoDatumVrijeme(),
                MessageID = Guid.NewGuid().ToString()
            };
            oRequest.BusinessPremise = oBusinessPremise;
            return Poslji("/invoices/register", oRequest.Serialize(), certName, true);
        }
        private XmlDocument Poslji(string sAction, string sTelo, string certName, bool bPodpis)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = true;
                // The body is spliced in as text, so it must be well-formed XML that declares its
                // own prefixes; otherwise LoadXml throws and Poslji returns null.
                doc.LoadXml("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>" + sTelo + "</soapenv:Body></soapenv:Envelope>");
                X509Certificate2 certificate = potpis.DohvatiCertifikat(certName);
                if (bPodpis)
                {
                    Podpisi(doc, certificate);
                }
                FiscalHelpers.TrcLog("D700", doc.OuterXml);
                byte[] data = Encoding.UTF8.GetBytes(doc.OuterXml);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RegistrySettings.Targetlink);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                request.Headers.Add("SOAPAction", sAction);
                if (certificate != null)
                {
                    request.ClientCertificates.Add(certificate);
                }
                // Only the exact string "1" disables both timeouts; any other value uses the
                // configured millisecond limits.
                if (RegistrySettings.disableTimeOut == "1")
                {
                    request.Timeout = Timeout.Infinite;
                    request.ReadWriteTimeout = Timeout.Infinite;
                }
                else
                {
                    request.Timeout = RegistrySettings.iTimeOut;
                    request.ReadWriteTimeout = RegistrySettings.iTimeOutRW;
                }
                try
                {
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    // A non-success HTTP status also throws WebException here, so the body of such
                    // a response is not parsed.
                    using (WebResponse response = request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    {
                        XmlDocument answer = new XmlDocument();
                        answer.Load(stream);
                        return answer;
                    }
                }
                catch (WebException ex)
                {
                    /* ni odgovora: D980, datoteka ostane za naknadno pošiljanje */
                    AppUtilities.TrcLogError("D980", ex.Message);
                    XmlDocument error = new XmlDocument();
                    XmlElement root = (XmlElement)error.AppendChild(error.CreateElement("fu", "Error", FursNs));
                    root.AppendChild(error.CreateElement("fu", "ErrorCode", FursNs)).InnerText = "D980";
                    root.AppendChild(error.CreateElement("fu", "ErrorMessage", FursNs)).InnerText = ex.Message;
                    return error;
                }
            }
            catch (Exception ex)
            {
                // Failures outside the HTTP exchange, such as envelope parsing, signing or a
                // response that is not well-formed XML, are logged as D999 and yield null, which
                // callers must check.
                AppUtilities.TrcLogError("D999", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Signs the element with Id "data" using RSA-SHA256 over a SHA-256 digest, and puts the
        /// certificate in KeyInfo so the receiver can verify the signature without looking up
        /// another key.
        /// </summary>
        private static void Podpisi(XmlDocument doc, X509Certificate2 certificate)
        {
            SignedXml signedXml = new SignedXml(doc);
            signedXml.SigningKey = certificate.GetRSAPrivateKey();
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            Reference reference = new Reference("#data");
            reference.DigestMethod = SignedXml.XmlDsigSHA256Url;
            // The signature is placed inside the element it signs, so this transform removes it
            // before digesting; otherwise the digest would cover the signature itself.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();
            XmlElement podatki = (XmlElement)doc.SelectSingleNode("//*[@Id='data']");
            // GetXml's element belongs to another document, so it is imported before being
            // appended as the last child of the signed element.
            podatki.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
        }
    }
}
