/*
 * Declares the invoice request root and the HeaderType it shares with BusinessPremiseRequest, plus
 * enums whose XmlEnum names set the text written to XML. InvoiceRequest carries a header, one
 * invoice body chosen by the runtime type of Item, and an Id attribute. ClosingTagType has only Z,
 * NumberingStructureType writes Basic as "B" and Custom as "C", and the two IncludeInSchema=false
 * enums are left out of exported schemas; ItemsChoiceType2 lives in the XML signature namespace
 * and maps Item to the "##any:" wildcard name.
 */
namespace FUSSoap.Shema {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public enum ClosingTagType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Z")]
        Z,
        
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public enum NumberingStructureType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("B")]
        Basic,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("C")]
        Custom,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        KeyName,
        
        /// <remarks/>
        KeyValue,
        
        /// <remarks/>
        MgmtData,
        
        /// <remarks/>
        PGPData,
        
        /// <remarks/>
        RetrievalMethod,
        
        /// <remarks/>
        SPKIData,
        
        /// <remarks/>
        X509Data,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        NameForeign,
        
        /// <remarks/>
        TaxNumber,
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.fu.gov.si/", IsNullable=false)]
    public partial class InvoiceRequest : EntityBase<InvoiceRequest> {
        
        /// <summary>
        /// Elements are written Header first, then the Item choice, following Order 0 and 1.
        /// </summary>
        private HeaderType headerField;
        
        /// <summary>
        /// An InvoiceType value is written as an Invoice element and a SalesBookType as
        /// SalesBookInvoice; both carry Order 1 because only one appears, and a value of any other
        /// type makes serialization throw.
        /// </summary>
        private object itemField;
        
        /// <summary>
        /// Id is an attribute on the InvoiceRequest element and is omitted when null.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HeaderType Header {
            get {
                return this.headerField;
            }
            set {
                // Stores the reference as given, so one HeaderType instance assigned to two
                // requests is shared by both.
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Invoice", typeof(InvoiceType), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("SalesBookInvoice", typeof(SalesBookType), Order=1)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                // The setter accepts any object; the type is only checked when the serializer
                // writes it.
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class HeaderType : EntityBase<HeaderType> {
        
        /// <summary>
        /// MessageID and DateTime are stored as text, so the serializer writes them exactly as set,
        /// with no ID or timestamp formatting; Order puts MessageID first.
        /// </summary>
        private string messageIDField;
        
        private string dateTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MessageID {
            get {
                return this.messageIDField;
            }
            set {
                this.messageIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DateTime {
            get {
                return this.dateTimeField;
            }
            set {
                this.dateTimeField = value;
            }
        }
    }
}
