using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Security.Permissions;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Collections.Generic;				// added because of List<>

namespace FUSSoap.Shema
{
	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
	public class InvoiceType : EntityBase<InvoiceType>
	{
		private string taxNumberField;

		private string issueDateTimeField;

		private string numberingStructureField;

		private IdentifierType invoiceIdentifierField;

		private string customerVATNumberField;

		private bool customerVATNumberFieldSpecified;

		private string invoiceAmountField;

		private string returnsAmountField;

		private bool returnsAmountFieldSpecified;

		private string paymentAmountField;

		private TaxesPerSellerType taxesPerSellerField;

		private string operatorTaxNumberField;

		private bool foreignOperatorField;

		private bool foreignOperatorFieldSpecified;

		private string protectedIDField;

		private bool subsequentSubmitField;

		private bool subsequentSubmitFieldSpecified;

		private InvoiceTypeReferenceInvoice referenceInvoiceField;

		private bool referenceInvoiceFieldSpecified;

		private InvoiceTypeReferenceSalesBook referenceSalesBookField;

		private bool referenceSalesBookFieldSpecified;

		private string specialNotesField;

		public InvoiceType()
		{
			this.invoiceIdentifierField = new IdentifierType();
			this.taxesPerSellerField = new TaxesPerSellerType();
			this.referenceInvoiceField = new InvoiceTypeReferenceInvoice();
			this.referenceSalesBookField = new InvoiceTypeReferenceSalesBook();
		}

		[XmlElementAttribute(Order=0)]
		public string TaxNumber
		{
			get
			{
				return this.taxNumberField;
			}
			set
			{
				this.taxNumberField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string IssueDateTime
		{
			get
			{
				return this.issueDateTimeField;
			}
			set
			{
				this.issueDateTimeField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public string NumberingStructure
		{
			get
			{
				return this.numberingStructureField;
			}
			set
			{
				this.numberingStructureField = value;
			}
		}

		[XmlElementAttribute(Order=3)]
		public IdentifierType InvoiceIdentifier
		{
			get
			{
				return this.invoiceIdentifierField;
			}
			set
			{
				this.invoiceIdentifierField = value;
			}
		}

		[XmlElementAttribute(Order=4)]
		public string CustomerVATNumber
		{
			get
			{
				return this.customerVATNumberField;
			}
			set
			{
				this.customerVATNumberField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool CustomerVATNumberSpecified
		{
			get
			{
				return this.customerVATNumberFieldSpecified;
			}
			set
			{
				this.customerVATNumberFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=5)]
		public string InvoiceAmount
		{
			get
			{
				return this.invoiceAmountField;
			}
			set
			{
				this.invoiceAmountField = value;
			}
		}

		[XmlElementAttribute(Order=6)]
		public string ReturnsAmount
		{
			get
			{
				return this.returnsAmountField;
			}
			set
			{
				this.returnsAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ReturnsAmountSpecified
		{
			get
			{
				return this.returnsAmountFieldSpecified;
			}
			set
			{
				this.returnsAmountFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=7)]
		public string PaymentAmount
		{
			get
			{
				return this.paymentAmountField;
			}
			set
			{
				this.paymentAmountField = value;
			}
		}

		[XmlElementAttribute(Order=8)]
		public TaxesPerSellerType TaxesPerSeller
		{
			get
			{
				return this.taxesPerSellerField;
			}
			set
			{
				this.taxesPerSellerField = value;
			}
		}

		[XmlElementAttribute(Order=9)]
		public string OperatorTaxNumber
		{
			get
			{
				return this.operatorTaxNumberField;
			}
			set
			{
				this.operatorTaxNumberField = value;
			}
		}

		[XmlElementAttribute(Order=10)]
		public bool ForeignOperator
		{
			get
			{
				return this.foreignOperatorField;
			}
			set
			{
				this.foreignOperatorField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ForeignOperatorSpecified
		{
			get
			{
				return this.foreignOperatorFieldSpecified;
			}
			set
			{
				this.foreignOperatorFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=11)]
		public string ProtectedID
		{
			get
			{
				return this.protectedIDField;
			}
			set
			{
				this.protectedIDField = value;
			}
		}

		[XmlElementAttribute(Order=12)]
		public bool SubsequentSubmit
		{
			get
			{
				return this.subsequentSubmitField;
			}
			set
			{
				this.subsequentSubmitField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool SubsequentSubmitSpecified
		{
			get
			{
				return this.subsequentSubmitFieldSpecified;
			}
			set
			{
				this.subsequentSubmitFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=13)]
		public InvoiceTypeReferenceInvoice ReferenceInvoice
		{
			get
			{
				return this.referenceInvoiceField;
			}
			set
			{
				this.referenceInvoiceField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ReferenceInvoiceSpecified
		{
			get
			{
				return this.referenceInvoiceFieldSpecified;
			}
			set
			{
				this.referenceInvoiceFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=14)]
		public InvoiceTypeReferenceSalesBook ReferenceSalesBook
		{
			get
			{
				return this.referenceSalesBookField;
			}
			set
			{
				this.referenceSalesBookField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ReferenceSalesBookSpecified
		{
			get
			{
				return this.referenceSalesBookFieldSpecified;
			}
			set
			{
				this.referenceSalesBookFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=15)]
		public string SpecialNotes
		{
			get
			{
				return this.specialNotesField;
			}
			set
			{
				this.specialNotesField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
	public class IdentifierType : EntityBase<IdentifierType>
	{
		private string businessPremiseIDField;

		private string electronicDeviceIDField;

		private string invoiceNumberField;

		[XmlElementAttribute(Order=0)]
		public string BusinessPremiseID
		{
			get
			{
				return this.businessPremiseIDField;
			}
			set
			{
				this.businessPremiseIDField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string ElectronicDeviceID
		{
			get
			{
				return this.electronicDeviceIDField;
			}
			set
			{
				this.electronicDeviceIDField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public string InvoiceNumber
		{
			get
			{
				return this.invoiceNumberField;
			}
			set
			{
				this.invoiceNumberField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
	public class TaxesPerSellerType : EntityBase<TaxesPerSellerType>
	{
		private string sellerTaxNumberField;

		private List<VATType> vATField;

		private List<FlatRateCompensationType> flatRateCompensationField;

		private string otherTaxesAmountField;

		private bool otherTaxesAmountFieldSpecified;

		private string exemptVATTaxableAmountField;

		private bool exemptVATTaxableAmountFieldSpecified;

		private string reverseVATTaxableAmountField;

		private bool reverseVATTaxableAmountFieldSpecified;

		private string nontaxableAmountField;

		private bool nontaxableAmountFieldSpecified;

		private string specialTaxRulesAmountField;

		private bool specialTaxRulesAmountFieldSpecified;

		public TaxesPerSellerType()
		{
			this.vATField = new List<VATType>();
			this.flatRateCompensationField = new List<FlatRateCompensationType>();
		}

		[XmlElementAttribute(Order=0)]
		public string SellerTaxNumber
		{
			get
			{
				return this.sellerTaxNumberField;
			}
			set
			{
				this.sellerTaxNumberField = value;
			}
		}

		[XmlElementAttribute("VAT", Order=1)]
		public List<VATType> VAT
		{
			get
			{
				return this.vATField;
			}
			set
			{
				this.vATField = value;
			}
		}

		[XmlElementAttribute("FlatRateCompensation", Order=2)]
		public List<FlatRateCompensationType> FlatRateCompensation
		{
			get
			{
				return this.flatRateCompensationField;
			}
			set
			{
				this.flatRateCompensationField = value;
			}
		}

		[XmlElementAttribute(Order=3)]
		public string OtherTaxesAmount
		{
			get
			{
				return this.otherTaxesAmountField;
			}
			set
			{
				this.otherTaxesAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool OtherTaxesAmountSpecified
		{
			get
			{
				return this.otherTaxesAmountFieldSpecified;
			}
			set
			{
				this.otherTaxesAmountFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=4)]
		public string ExemptVATTaxableAmount
		{
			get
			{
				return this.exemptVATTaxableAmountField;
			}
			set
			{
				this.exemptVATTaxableAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ExemptVATTaxableAmountSpecified
		{
			get
			{
				return this.exemptVATTaxableAmountFieldSpecified;
			}
			set
			{
				this.exemptVATTaxableAmountFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=5)]
		public string ReverseVATTaxableAmount
		{
			get
			{
				return this.reverseVATTaxableAmountField;
			}
			set
			{
				this.reverseVATTaxableAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool ReverseVATTaxableAmountSpecified
		{
			get
			{
				return this.reverseVATTaxableAmountFieldSpecified;
			}
			set
			{
				this.reverseVATTaxableAmountFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=6)]
		public string NontaxableAmount
		{
			get
			{
				return this.nontaxableAmountField;
			}
			set
			{
				this.nontaxableAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool NontaxableAmountSpecified
		{
			get
			{
				return this.nontaxableAmountFieldSpecified;
			}
			set
			{
				this.nontaxableAmountFieldSpecified = value;
			}
		}

		[XmlElementAttribute(Order=7)]
		public string SpecialTaxRulesAmount
		{
			get
			{
				return this.specialTaxRulesAmountField;
			}
			set
			{
				this.specialTaxRulesAmountField = value;
			}
		}

		[XmlIgnoreAttribute()]
		public bool SpecialTaxRulesAmountSpecified
		{
			get
			{
				return this.specialTaxRulesAmountFieldSpecified;
			}
			set
			{
				this.specialTaxRulesAmountFieldSpecified = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
	public class InvoiceTypeReferenceInvoice :  EntityBase<InvoiceTypeReferenceInvoice>
	{
		private IdentifierType referenceInvoiceIdentifierField;

		private string referenceInvoiceIssueDateTimeField;

		public InvoiceTypeReferenceInvoice()
		{
			this.referenceInvoiceIdentifierField = new IdentifierType();
		}

		[XmlElementAttribute(Order=0)]
		public IdentifierType ReferenceInvoiceIdentifier
		{
			get
			{
				return this.referenceInvoiceIdentifierField;
			}
			set
			{
				this.referenceInvoiceIdentifierField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string ReferenceInvoiceIssueDateTime
		{
			get
			{
				return this.referenceInvoiceIssueDateTimeField;
			}
			set
			{
				this.referenceInvoiceIssueDateTimeField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
	public class InvoiceTypeReferenceSalesBook : EntityBase<InvoiceTypeReferenceSalesBook>
	{
		private SalesBookIdentifierType referenceSalesBookIdentifierField;

		private string referenceSalesBookIssueDateField;

		public InvoiceTypeReferenceSalesBook()
		{
			this.referenceSalesBookIdentifierField = new SalesBookIdentifierType();
		}

		[XmlElementAttribute(Order=0)]
		public SalesBookIdentifierType ReferenceSalesBookIdentifier
		{
			get
			{
				return this.referenceSalesBookIdentifierField;
			}
			set
			{
				this.referenceSalesBookIdentifierField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string ReferenceSalesBookIssueDate
		{
			get
			{
				return this.referenceSalesBookIssueDateField;
			}
			set
			{
				this.referenceSalesBookIssueDateField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
	public class VATType : EntityBase<VATType>
	{
		private string taxRateField;

		private string taxableAmountField;

		private string taxAmountField;

		[XmlElementAttribute(Order=0)]
		public string TaxRate
		{
			get
			{
				return this.taxRateField;
			}
			set
			{
				this.taxRateField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string TaxableAmount
		{
			get
			{
				return this.taxableAmountField;
			}
			set
			{
				this.taxableAmountField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public string TaxAmount
		{
			get
			{
				return this.taxAmountField;
			}
			set
			{
				this.taxAmountField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.fu.gov.si/")]
	public class FlatRateCompensationType : EntityBase<FlatRateCompensationType>
	{
		private string flatRateRateField;

		private string flatRateTaxableAmountField;

		private string flatRateAmountField;

		[XmlElementAttribute(Order=0)]
		public string FlatRateRate
		{
			get
			{
				return this.flatRateRateField;
			}
			set
			{
				this.flatRateRateField = value;
			}
		}

		[XmlElementAttribute(Order=1)]
		public string FlatRateTaxableAmount
		{
			get
			{
				return this.flatRateTaxableAmountField;
			}
			set
			{
				this.flatRateTaxableAmountField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public string FlatRateAmount
		{
			get
			{
				return this.flatRateAmountField;
			}
			set
			{
				this.flatRateAmountField = value;
			}
		}
	}
}
