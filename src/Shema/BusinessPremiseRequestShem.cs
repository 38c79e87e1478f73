namespace FUSSoap.Shema {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public enum OtherPremiseType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("A")]
        Primary,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("B")]
        Secondary,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("C")]
        Tertiary,
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.fu.gov.si/", IsNullable=false)]
    public partial class BusinessPremiseRequest : EntityBase<BusinessPremiseRequest> {
        
        /// <summary>
        /// Header is written first (Order 0) and BusinessPremise second; with XmlSerializer, once
        /// one element member of a class sets Order, every element member must set it, or creating
        /// the serializer fails.
        /// </summary>
        private HeaderType headerField;
        
        private BusinessPremiseType businessPremiseField;
        
        /// <summary>
        /// Id is written as an attribute on the root element rather than as a child, so it takes no
        /// Order; when null the attribute is left out.
        /// </summary>
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HeaderType Header {
            // Returns the stored reference unchanged; a null header means the Header element is
            // simply absent from the output.
            get {
                return this.headerField;
            }
            set {
                // Keeps the caller's object by reference, so later edits to that HeaderType show
                // up when this request is serialized.
                this.headerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BusinessPremiseType BusinessPremise {
            get {
                return this.businessPremiseField;
            }
            set {
                this.businessPremiseField = value;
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
    public partial class BusinessPremiseType : EntityBase<BusinessPremiseType> {
        
        /// <summary>
        /// The fields follow the XML sequence TaxNumber, BusinessPremiseID, BPIdentifier,
        /// ValidityDate, ClosingTag, SoftwareSupplier, SpecialNotes, matching Order 0 to 6 below;
        /// changing an Order value changes where that element appears.
        /// </summary>
        private string taxNumberField;
        
        private string businessPremiseIDField;
        
        private BPIdentifierType bPIdentifierField;
        
        /// <summary>
        /// ValidityDate is held as a string, so the serializer writes exactly the text given, with
        /// no date formatting or parsing check.
        /// </summary>
        private string validityDateField;
        
        /// <summary>
        /// ClosingTagType is an enum and can never be null; its default value is Z, its only
        /// member, so without a separate flag it would be written every time.
        /// </summary>
        private ClosingTagType closingTagField;
        
        /// <summary>
        /// By XmlSerializer's naming rule, ClosingTagSpecified decides whether ClosingTag is
        /// written: while it is false (the default) the element is skipped even though ClosingTag
        /// holds Z, so it must be set true to send Z; when reading, the serializer sets it true if
        /// the element is present.
        /// </summary>
        private bool closingTagSpecifiedField;
        
        private SoftwareSupplierType softwareSupplierField;
        
        private string specialNotesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TaxNumber {
            get {
                return this.taxNumberField;
            }
            set {
                this.taxNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BusinessPremiseID {
            get {
                return this.businessPremiseIDField;
            }
            set {
                this.businessPremiseIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public BPIdentifierType BPIdentifier {
            get {
                return this.bPIdentifierField;
            }
            set {
                this.bPIdentifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ValidityDate {
            get {
                return this.validityDateField;
            }
            set {
                this.validityDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ClosingTagType ClosingTag {
            get {
                return this.closingTagField;
            }
            set {
                // Setting ClosingTag does not touch ClosingTagSpecified; both must be set for the
                // ClosingTag element to appear.
                this.closingTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClosingTagSpecified {
            // XmlIgnore keeps this flag itself out of the XML; it only steers whether ClosingTag
            // is emitted.
            get {
                return this.closingTagSpecifiedField;
            }
            set {
                this.closingTagSpecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public SoftwareSupplierType SoftwareSupplier {
            get {
                return this.softwareSupplierField;
            }
            set {
                // Null leaves out the SoftwareSupplier element; a set object is written after
                // ClosingTag and before SpecialNotes.
                this.softwareSupplierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SpecialNotes {
            get {
                return this.specialNotesField;
            }
            set {
                // Written last inside the premise element; null omits it.
                this.specialNotesField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class BPIdentifierType : EntityBase<BPIdentifierType> {
        
        /// <summary>
        /// Item holds the one child of the choice: a string is written as a PremiseType element and
        /// a RealEstateBPType as a RealEstateBP element, picked by the runtime type of the value;
        /// both names share Order 0 because only one ever appears.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PremiseType", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("RealEstateBP", typeof(RealEstateBPType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                // Any other type stored here makes serialization throw, since no element name is
                // mapped to it; null writes no child at all.
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class RealEstateBPType : EntityBase<RealEstateBPType> {
        
        /// <summary>
        /// PropertyID is written before Address; if both are null but the RealEstateBPType object
        /// exists, an empty RealEstateBP element is produced.
        /// </summary>
        private PropertyIDType propertyIDField;
        
        private AddressType addressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PropertyIDType PropertyID {
            get {
                return this.propertyIDField;
            }
            set {
                this.propertyIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class PropertyIDType : EntityBase<PropertyIDType> {
        
        /// <summary>
        /// The three parts of the property identifier are kept as strings, so leading zeros or
        /// other text pass through serialization unchanged and nothing checks that they are
        /// numeric.
        /// </summary>
        private string cadastralNumberField;
        
        private string buildingNumberField;
        
        private string buildingSectionNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CadastralNumber {
            get {
                return this.cadastralNumberField;
            }
            set {
                this.cadastralNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BuildingNumber {
            get {
                return this.buildingNumberField;
            }
            set {
                this.buildingNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string BuildingSectionNumber {
            get {
                return this.buildingSectionNumberField;
            }
            set {
                this.buildingSectionNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class AddressType : EntityBase<AddressType> {
        
        /// <summary>
        /// Address parts map one-to-one onto child elements in the order Street, HouseNumber,
        /// HouseNumberAdditional, Community, City, PostalCode; any part left null is omitted from
        /// the output.
        /// </summary>
        private string streetField;
        
        private string houseNumberField;
        
        private string houseNumberAdditionalField;
        
        private string communityField;
        
        private string cityField;
        
        private string postalCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string HouseNumber {
            get {
                return this.houseNumberField;
            }
            set {
                this.houseNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string HouseNumberAdditional {
            get {
                return this.houseNumberAdditionalField;
            }
            set {
                this.houseNumberAdditionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Community {
            get {
                return this.communityField;
            }
            set {
                this.communityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                // Kept as text, so a postal code is sent exactly as assigned.
                this.postalCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [global::System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
    public partial class SoftwareSupplierType : EntityBase<SoftwareSupplierType> {
        
        /// <summary>
        /// TaxNumber and NameForeign are separate elements here, not a choice, so setting both
        /// writes both, TaxNumber first.
        /// </summary>
        private string taxNumberField;
        
        private string nameForeignField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TaxNumber {
            get {
                return this.taxNumberField;
            }
            set {
                this.taxNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string NameForeign {
            get {
                return this.nameForeignField;
            }
            set {
                this.nameForeignField = value;
            }
        }
    }
}
