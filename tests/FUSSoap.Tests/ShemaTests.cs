/*
 * Serializes the generated FURS request classes through EntityBase.Serialize. It checks element
 * names, the fu prefix, the Id attribute and which optional elements appear. It then tests how
 * AppUtilities.PXml finds a tag pair inside an enclosing group. XPath queries use a manager that
 * maps fu to the FURS namespace, the same prefix the serialized XML carries.
 */
using System.Xml;
using FUSSoap;
using FUSSoap.Shema;
using Xunit;

namespace FUSSoap.Tests
{
    public class ShemaTests
    {
        private static XmlNamespaceManager Fu(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("fu", "http://www.fu.gov.si/");
            return ns;
        }

        [Fact]
        public void ZahtevaZaRacunSeZapiseSPredponoFu()
        {
            InvoiceRequest request = new InvoiceRequest();
            request.Id = "data";
            request.Header = new HeaderType { MessageID = "m1", DateTime = "2026-12-10T10:00:00" };
            InvoiceType invoice = new InvoiceType { TaxNumber = "12345678", InvoiceAmount = "4.00" };
            request.Item = invoice;
            string xml = request.Serialize();
            Assert.StartsWith("<fu:InvoiceRequest ", xml);
            Assert.Contains("<fu:Header><fu:MessageID>m1</fu:MessageID><fu:DateTime>2026-12-10T10:00:00</fu:DateTime></fu:Header>", xml);
            Assert.Contains("<fu:Invoice><fu:TaxNumber>12345678</fu:TaxNumber>", xml);
            // elements left unspecified are not sent
            Assert.DoesNotContain("ReferenceInvoice", xml);

            // SalesBookType is written as SalesBookInvoice. With ReferenceSalesBookSpecified set
            // to true, XmlSerializer also writes ReferenceSalesBook, even though its identifier
            // child was never assigned.
            request.Item = new SalesBookType { TaxNumber = "12345678", ReferenceSalesBookSpecified = true };
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request.Serialize());
            Assert.Equal("data", doc.DocumentElement.GetAttribute("Id"));
            Assert.NotNull(doc.SelectSingleNode("/fu:InvoiceRequest/fu:SalesBookInvoice/fu:ReferenceSalesBook/fu:ReferenceSalesBookIdentifier", Fu(doc)));
        }

        [Fact]
        public void PoslovniProstorJeVrstaAliNepremicnina()
        {
            BusinessPremiseRequest request = new BusinessPremiseRequest { Id = "data", Header = new HeaderType() };
            // BPIdentifier.Item is a choice: a string is written as PremiseType, and a
            // RealEstateBPType as RealEstateBP.
            request.BusinessPremise = new BusinessPremiseType { TaxNumber = "12345678", BPIdentifier = new BPIdentifierType { Item = "A" } };
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request.Serialize());
            Assert.Equal("A", doc.SelectSingleNode("/fu:BusinessPremiseRequest/fu:BusinessPremise/fu:BPIdentifier/fu:PremiseType", Fu(doc)).InnerText);
            // ClosingTag is written only when ClosingTagSpecified is true, so the enum's default
            // value alone produces no element.
            Assert.Null(doc.SelectSingleNode("//fu:ClosingTag", Fu(doc)));

            request.BusinessPremise.BPIdentifier.Item = new RealEstateBPType { Address = new AddressType { Street = "Glavna" } };
            request.BusinessPremise.ClosingTag = ClosingTagType.Z;
            request.BusinessPremise.ClosingTagSpecified = true;
            doc.LoadXml(request.Serialize());
            Assert.Equal("Glavna", doc.SelectSingleNode("//fu:BPIdentifier/fu:RealEstateBP/fu:Address/fu:Street", Fu(doc)).InnerText);
            Assert.Equal("Z", doc.SelectSingleNode("//fu:ClosingTag", Fu(doc)).InnerText);
        }

        [Fact]
        public void VrednostSeIsceLeZnotrajSkupine()
        {
            string xml = "<fu:Header><fu:MessageID>m1</fu:MessageID></fu:Header><fu:Error><fu:ErrorCode>S005</fu:ErrorCode></fu:Error>";
            // PXml finds MessageID inside the Header group and leaves its value in
            // XmlParseState.sMid. ErrorCode lies outside Header, so the search fails even though
            // the tag is in the string.
            Assert.True(AppUtilities.PXml(xml, "<fu:MessageID>", "</fu:MessageID>", "<fu:Header>", "</fu:Header>", -1));
            Assert.Equal("m1", XmlParseState.sMid);
            Assert.False(AppUtilities.PXml(xml, "<fu:ErrorCode>", "</fu:ErrorCode>", "<fu:Header>", "</fu:Header>", -1));
        }
    }
}
