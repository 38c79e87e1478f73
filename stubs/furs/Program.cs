// Stand-in for FURS's test server (https://blagajne-test.fu.gov.si:9002/v1/cash_registers), which
// these machines can't reach. It is not FURS: it answers the program's SOAP requests on 127.0.0.1:9002
// the way FURS does, computing each answer from the request: an echo returns its text; an invoice
// or business-premise request must carry a valid enveloped XML signature whose certificate (KeyInfo)
// holds the request's tax number (OU), and then gets a new EOR (UniqueInvoiceID) or an empty answer
// with the same MessageID; a failed check answers with fu:Error.
// Usage: dotnet run -- <server.crt> <server.key>
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.AspNetCore.Server.Kestrel.Https;

const string Fu = "http://www.fu.gov.si/";
const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

var builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, 9002, listen => listen.UseHttps(https =>
{
    https.ServerCertificate = X509Certificate2.CreateFromPemFile(args[0], args[1]);
    https.ClientCertificateMode = ClientCertificateMode.AllowCertificate;
    https.AllowAnyClientCertificate();
})));
var app = builder.Build();

app.MapPost("/v1/cash_registers", async (HttpRequest request) =>
{
    var doc = new XmlDocument { PreserveWhitespace = true };
    doc.LoadXml(await new StreamReader(request.Body).ReadToEndAsync());
    var ns = new XmlNamespaceManager(doc.NameTable);
    ns.AddNamespace("fu", Fu);
    ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
    ns.AddNamespace("soap", SoapNs);
    var body = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/fu:*", ns);
    string answer;
    if (body == null)
    {
        answer = "<fu:Error><fu:ErrorCode>S001</fu:ErrorCode><fu:ErrorMessage>Sporocilo ni v skladu s shemo</fu:ErrorMessage></fu:Error>";
    }
    else if (body.LocalName == "EchoRequest")
    {
        answer = "<fu:EchoResponse>" + SecurityElement.Escape(body.InnerText) + "</fu:EchoResponse>";
    }
    else
    {
        string name = body.LocalName.Replace("Request", "Response");
        string messageId = body.SelectSingleNode("fu:Header/fu:MessageID", ns)?.InnerText ?? "";
        string error = Check(doc, body, ns);
        answer = "<fu:" + name + " Id=\"data\"><fu:Header><fu:MessageID>" + SecurityElement.Escape(messageId) + "</fu:MessageID><fu:DateTime>"
            + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</fu:DateTime></fu:Header>"
            + (error != null ? "<fu:Error><fu:ErrorCode>" + error.Substring(0, 4) + "</fu:ErrorCode><fu:ErrorMessage>" + SecurityElement.Escape(error.Substring(5)) + "</fu:ErrorMessage></fu:Error>"
               : body.LocalName == "InvoiceRequest" ? "<fu:UniqueInvoiceID>" + Guid.NewGuid() + "</fu:UniqueInvoiceID>" : "")
            + "</fu:" + name + ">";
    }
    string envelope = "<soapenv:Envelope xmlns:soapenv=\"" + SoapNs + "\" xmlns:fu=\"" + Fu + "\"><soapenv:Body>" + answer + "</soapenv:Body></soapenv:Envelope>";
    return Results.Content(envelope, "text/xml; charset=utf-8");
});

app.Run();

// null when the request is signed and its tax number is the signer's; else "CODE message"
static string Check(XmlDocument doc, XmlElement body, XmlNamespaceManager ns)
{
    var signature = (XmlElement)body.SelectSingleNode("ds:Signature", ns);
    if (signature == null)
        return "S002 Podpis manjka";
    var signedXml = new SignedXml(doc);
    signedXml.LoadXml(signature);
    var certificate = signedXml.KeyInfo.OfType<KeyInfoX509Data>().SelectMany(d => d.Certificates.Cast<X509Certificate2>()).FirstOrDefault();
    if (certificate == null)
        return "S002 Certifikat manjka v KeyInfo";
    if (signedXml.SignedInfo.References.Count != 1 || ((Reference)signedXml.SignedInfo.References[0]).Uri != "#" + body.GetAttribute("Id"))
        return "S002 Podpis ne velja za zahtevo";
    if (!signedXml.CheckSignature(certificate, true))
        return "S002 Podpis ni veljaven";
    string taxNumber = body.SelectSingleNode("*/fu:TaxNumber", ns)?.InnerText ?? "";
    var ou = Regex.Matches(certificate.Subject, @"OU=(\d{8})\b").Select(m => m.Groups[1].Value);
    if (!ou.Contains(taxNumber))
        return "S005 Davcna stevilka " + taxNumber + " ni davcna stevilka certifikata";
    return null;
}
