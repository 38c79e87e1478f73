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
	public class SalesBookType : EntityBase<SalesBookType>
	{
		private string taxNumberField;

		private string issueDateField;

		private SalesBookIdentifierType salesBookIdentifierField;

		private string businessPremiseIDField;

		private string customerVATNumberField;

		private bool customerVATNumberFieldSpecified;

		private string invoiceAmountField;

		private string returnsAmountField;

		private bool returnsAmountFieldSpecified;

		private string paymentAmountField;

		private TaxesPerSellerType taxesPerSellerField;

		private SalesBookTypeReferenceSalesBook referenceSalesBookField;

		private bool referenceSalesBookFieldSpecified;

		private SalesBookTypeReferenceInvoice referenceInvoiceField;

		private bool referenceInvoiceFieldSpecified;

		private string specialNotesField;

		public SalesBookType()
		{
			this.salesBookIdentifierField = new SalesBookIdentifierType();
			this.taxesPerSellerField = new TaxesPerSellerType();
			this.referenceSalesBookField = new SalesBookTypeReferenceSalesBook();
			this.referenceInvoiceField = new SalesBookTypeReferenceInvoice();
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
		public string IssueDate
		{
			get
			{
				return this.issueDateField;
			}
			set
			{
				this.issueDateField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public SalesBookIdentifierType SalesBookIdentifier
		{
			get
			{
				return this.salesBookIdentifierField;
			}
			set
			{
				this.salesBookIdentifierField = value;
			}
		}

		[XmlElementAttribute(Order=3)]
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
		public SalesBookTypeReferenceSalesBook ReferenceSalesBook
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

		[XmlElementAttribute(Order=10)]
		public SalesBookTypeReferenceInvoice ReferenceInvoice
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

		[XmlElementAttribute(Order=11)]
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
	public class SalesBookIdentifierType : EntityBase<SalesBookIdentifierType>
	{
		private string invoiceNumberField;

		private string setNumberField;

		private string serialNumberField;

		[XmlElementAttribute(Order=0)]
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

		[XmlElementAttribute(Order=1)]
		public string SetNumber
		{
			get
			{
				return this.setNumberField;
			}
			set
			{
				this.setNumberField = value;
			}
		}

		[XmlElementAttribute(Order=2)]
		public string SerialNumber
		{
			get
			{
				return this.serialNumberField;
			}
			set
			{
				this.serialNumberField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
	public class SalesBookTypeReferenceInvoice : EntityBase<SalesBookTypeReferenceInvoice>
	{
		private IdentifierType referenceInvoiceIdentifierField;

		private string referenceInvoiceIssueDateTimeField;

		private bool referenceInvoiceIssueDateTimeFieldSpecified;

		public SalesBookTypeReferenceInvoice()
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

		[XmlIgnoreAttribute()]
		public bool ReferenceInvoiceIssueDateTimeSpecified
		{
			get
			{
				return this.referenceInvoiceIssueDateTimeFieldSpecified;
			}
			set
			{
				this.referenceInvoiceIssueDateTimeFieldSpecified = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.fu.gov.si/")]
	public class SalesBookTypeReferenceSalesBook : EntityBase<SalesBookTypeReferenceSalesBook>
	{
		private SalesBookIdentifierType referenceSalesBookIdentifierField;

		private string referenceSalesBookIssueDateField;

		public SalesBookTypeReferenceSalesBook()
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
}
