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
}
