/*
 * Windows Forms dialog that builds one invoice from its input fields, sends it with
 * TlsSoap.SendInvoice and checks the reply. On load it checks the registry settings and the owner
 * tax number, then fills the premise, device and invoice number fields from ReceiptFiles. The send
 * button validates the input and maps the fields into an InvoiceType, which it wraps in an
 * InvoiceRequest with a fresh GUID MessageID. It records the number as posted only when the reply
 * has a 36-character EOR and a matching MessageID, and then shows the new-invoice button, which
 * offers the next number. State is shared through static classes such as ReceiptFiles,
 * ReceiptData, InvoiceHeader, AppState and XmlParseState.
 */
using FUSSoap.Fiscal;
using FUSSoap.Shema;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace FUSSoap
{
	/// <summary>
	/// Form for entering and sending a single invoice by hand. Its event handlers read and write
	/// the static receipt state, so the values shown here and the ones stored there are copied back
	/// and forth at load, at send and on success.
	/// </summary>
	public class PU_RACUN : Form
	{
		/// <summary>
		/// Receives the out message from the validation helpers. It is shown to the user only when
		/// an integer conversion fails.
		/// </summary>
		private string sMessage = "";

		private IContainer components;

		private GroupBox groupBox2;

		private ComboBox comboOznSlijednosti;

		private DateTimePicker dateDatumRacuna;

		private TextBox textOznakaPros;

		private TextBox textBrojRacuna;

		private TextBox textBrojBalg;

		private Label label14;

		private Label label15;

		private Label label16;

		private Label label17;

		private Label label18;

		private TextBox textOibVlasnika;

		private Label label20;

		private Button button1;

		private Label label26;

		private Button button3;

		private CheckBox chkSpremElNapRac;

		private Label label31;

		private Label label32;

		private Label label33;

		private Label label34;

		private TextBox txtCustomeTaxNum;

		private Label label35;

		private Label label36;

		private Label label41;

		private Label label42;

		private Label label46;

		private Label label47;

		private Label label48;

		private GroupBox groupBox3;

		private GroupBox groupBox4;

		private DateTimePicker dateDatumSpremRacuna;

		private DateTimePicker dateDatumSpremBookRacuna;

		private Label label2;

		private Label label3;

		private Label label1;

		private CheckBox chkKnjigaRac;

		private Label label7;

		private Label label4;

		private TextBox txtRacSprememb;

		private Label label5;

		private Label label6;

		private TextBox txtBlgSpremeb;

		private TextBox txtPPspremeb;

		private Label label8;

		private Label label10;

		private Button btnNoviRacun;

		private Label label11;

		private Label label19;

		private TextBox txtRacSpremembBook;

		private Label label22;

		private Label label25;

		private TextBox txtSerStevilBook;

		private TextBox txtStevSetSpremebBook;

		private Label label49;

		private Label label28;

		/// <summary>
		/// Set to a 60000 ms interval in InitializeComponent. Each tick puts the current time into
		/// the disabled issue-date picker, so the user cannot edit that time.
		/// </summary>
		private Timer timer1;

		private CheckBox chkStranac;

		private Label label27;

		private TextBox txtZaplacilo;

		private Label label30;

		private TextBox textNaknadIznos;

		private Label label21;

		private TextBox textRacunUkup;

		private Label label24;

		private TextBox textOibOper;

		private Label label23;

		private TextBox textZastKod;

		private Label label38;

		private Label label37;

		private TextBox textPdvIznos;

		private TextBox textPdvOsno;

		private TextBox textPdvPost;

		private Label label12;

		private Label label13;

		private Label label9;

		private TextBox txtSelerTaxNum;

		private Label label39;

		private Label label40;

		private TextBox txtDdvOsn22;

		private TextBox txtDdvOsn95;

		private TextBox txtDdvIzn22;

		private TextBox txtDdvIzn95;

		private TextBox txtPauIzn;

		private TextBox txtPauOsn;

		private TextBox txtPauPost;

		private Label label45;

		private Label label44;

		private Label label43;

		private Label label50;

		private CheckBox checkNakadnoDost;

		private Label label29;

		private TextBox textSpecNamjena;

		private GroupBox groupBox1;

		private TextBox txtDobavPosebUred;

		private TextBox txtNeondavDobav;

		private TextBox txtDobavPo76ClZak;

		private TextBox txtOprostDobav;

		private TextBox txtOstDavekDejat;
		/// <summary>
		/// Read-only field that shows the result of ZOI.IzracunajDest after each send attempt that
		/// reaches that step.
		/// </summary>
		private TextBox txtBase10;

		public PU_RACUN()
		{
			InitializeComponent();
			Load += new EventHandler(PU_RACUN_Load);
		}

		/// <summary>
		/// Runs once when the form loads. If the registry parameters fail the check, the form
		/// closes and nothing else runs. If only the owner tax number fails, a message is shown and
		/// the fields stay empty, but the form stays open.
		/// </summary>
		private void PU_RACUN_Load(object sender, EventArgs e)
		{
			if (!AppUtilities.VerifyRegParams())
			{
				MessageBox.Show("Parametri konfiguracija Certifikat ili OIB nisu ispravni ??");
				Close();
				return;
			}
			if (!AppUtilities.VerifyIDST(RegistrySettings.OwnerTaxId, out sMessage))
			{
				MessageBox.Show("Error - Davčna številka je napačna ?");
			}
			else
			{
				textOibVlasnika.Text = RegistrySettings.OwnerTaxId;
				AppUtilities.Get_rrac();
				ShowRacunReg();
			}
		}

		/// <summary>
		/// Copies the stored premise, device and invoice number into the text boxes. The loaded
		/// number is treated as the last posted one, so the send check requires a larger number. An
		/// empty value becomes "0" so that ConvertStrToInt32 gets a parseable string.
		/// </summary>
		private void ShowRacunReg()
		{
			txtBase10.Text = "Desetiško podatkovni zapis (60)";
			textBrojRacuna.Text = ReceiptFiles.ReceiptMarkNumber;
			textOznakaPros.Text = ReceiptFiles.OznPosPr;
			textBrojBalg.Text = ReceiptFiles.DeviceMark;
			ReceiptFiles.ProknjBrojRac = ReceiptFiles.ReceiptMarkNumber;
			if (ReceiptFiles.ProknjBrojRac.Length == 0)
			{
				ReceiptFiles.ProknjBrojRac = "0";
			}
			btnNoviRacun.Visible = false;
		}

		/// <summary>
		/// Send handler. Its checks run in a fixed order, and each failing check shows a message
		/// and stops before any request is built. Example: if ProknjBrojRac is "41", entering 41 is
		/// rejected and 42 passes.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			// The trimmed field values are written into ReceiptFiles before validation, so the
			// stored values change even when a later check fails.
			ReceiptFiles.ReceiptMarkNumber = textBrojRacuna.Text.Trim();
			ReceiptFiles.OznPosPr = textOznakaPros.Text.Trim();
			ReceiptFiles.DeviceMark = textBrojBalg.Text.Trim();
			if (ReceiptFiles.ReceiptMarkNumber.Length == 0)
			{
				MessageBox.Show("Zaporedna številka računa ?");
			}
			else if (ReceiptFiles.DeviceMark.Length == 0)
			{
				MessageBox.Show("Številka blagajni ?");
			}
			else if (ReceiptFiles.OznPosPr.Length == 0)
			{
				MessageBox.Show("Oznaka poslovnog prostora ?");
			}
			else
			{
				if (ReceiptFiles.ProknjBrojRac.Length == 0)
				{
					ReceiptFiles.ProknjBrojRac = "0";
				}
				int iFrom = 0;
				int iPosted = 0;
				if (!AppUtilities.ConvertStrToInt32(ReceiptFiles.ReceiptMarkNumber, out iFrom, out sMessage))
				{
					MessageBox.Show(sMessage);
				}
				else if (!AppUtilities.ConvertStrToInt32(ReceiptFiles.ProknjBrojRac, out iPosted, out sMessage))
				{
					MessageBox.Show(sMessage);
				}
				else if (iFrom <= iPosted)
				{
					MessageBox.Show("Številka računa mora biti večji od vpisana ?");
				}
				else
				{
					// Only the total amount is required. The seller and operator tax numbers are
					// checked only when they are not empty.
					if (string.IsNullOrEmpty(textRacunUkup.Text.Trim()))
					{
						MessageBox.Show("Ni začel skupni znesek računov ?");
						return;
					}
					ReceiptData.SellerTaxNum = txtSelerTaxNum.Text.Trim();
					if (ReceiptData.SellerTaxNum.Length > 0 && !AppUtilities.VerifyIDST(ReceiptData.SellerTaxNum, out sMessage))
					{
						MessageBox.Show("Error - Davčna številka - račun Izdan v tujem imenu ?");
						return;
					}
					ReceiptData.OibOper = textOibOper.Text.Trim();
					if (ReceiptData.OibOper.Length > 0 && !AppUtilities.VerifyIDST(ReceiptData.OibOper, out sMessage))
					{
						MessageBox.Show("Error - Davčna številka osebe (operaterja) ?");
						return;
					}
					if (chkSpremElNapRac.Checked)
					{
						if (txtRacSprememb.Text.Trim().Length == 0)
						{
							MessageBox.Show("Reference račun - zaporedna številka računa ?");
							return;
						}
						else if (txtPPspremeb.Text.Trim().Length == 0)
						{
							MessageBox.Show("Reference račun - oznaka poslovnega prostora ?");
							return;
						}
						else if (txtBlgSpremeb.Text.Trim().Length == 0)
						{
							MessageBox.Show("Reference račun - oznaka elektronske naprave ?");
							return;
						}
					}
					// The set number field has MaxLength 2 and the serial field has MaxLength 12.
					// With these minimums, typed input must be exactly 2 and exactly 12 characters
					// long.
					if (chkKnjigaRac.Checked)
					{
						if (txtRacSpremembBook.Text.Trim().Length == 0)
						{
							MessageBox.Show("Reference račun - zaporedna številka računa ?");
							return;
						}
						else if (txtStevSetSpremebBook.Text.Trim().Length < 2)
						{
							MessageBox.Show("Reference račun - Številka seta računa iz vezane knjige računov Min=2 ?");
							return;
						}
						else if (txtSerStevilBook.Text.Trim().Length < 12)
						{
							MessageBox.Show("Reference račun - Serijska številka vezane knjige računov Min=12 ?");
							return;
						}
					}
					// Hiding the button prevents a second send while this one is in progress. It
					// is shown again at the end on failure, and after a success it stays hidden
					// until btnNoviRacun_Click.
					button1.Visible = false;
					InvoiceHeader.bElekNaprava = true;
					InvoiceType invoiceType = new InvoiceType();
					invoiceType.TaxNumber = RegistrySettings.OwnerTaxId;
					// Stopping the timer freezes the picker, so the issue time sent and the time
					// used for the protected ID stay the same value.
					timer1.Enabled = false;
					InvoiceHeader.DatVrijeme = FiscalHelpers.GetFormatDateTime(dateDatumRacuna.Value);
					invoiceType.IssueDateTime = InvoiceHeader.DatVrijeme;
					// Only the first character of the combo text counts. "C – centralno…" gives
					// "C", and any other text, including an empty one, falls through to "B".
					InvoiceHeader.OznSlijed = AppUtilities.Left(comboOznSlijednosti.Text.Trim(), 1);
					if (InvoiceHeader.OznSlijed == "C")
					{
						invoiceType.NumberingStructure = "C";
					}
					else
					{
						invoiceType.NumberingStructure = "B";
					}
					IdentifierType invoiceIdentifier = new IdentifierType();
					invoiceIdentifier.BusinessPremiseID = ReceiptFiles.OznPosPr;
					invoiceIdentifier.ElectronicDeviceID = ReceiptFiles.DeviceMark;
					invoiceIdentifier.InvoiceNumber = ReceiptFiles.ReceiptMarkNumber;
					invoiceType.InvoiceIdentifier = invoiceIdentifier;
					ReceiptData.CustemVatNum = txtCustomeTaxNum.Text.Trim();
					if (ReceiptData.CustemVatNum.Length > 0)
					{
						invoiceType.CustomerVATNumber = ReceiptData.CustemVatNum;
						invoiceType.CustomerVATNumberSpecified = true;
					}
					ReceiptData.IznosUkupno = AppUtilities.StrDec(textRacunUkup.Text, 2);
					invoiceType.InvoiceAmount = ReceiptData.IznosUkupno;
					// RoundDec gives a decimal for the zero test, while StrDec gives the string
					// that is sent. A returns amount that rounds to 0.00 is left out of the
					// request.
					if (AppUtilities.RoundDec(textNaknadIznos.Text, 2) != 0m)
					{
						invoiceType.ReturnsAmount = AppUtilities.StrDec(textNaknadIznos.Text, 2);
						invoiceType.ReturnsAmountSpecified = true;
					}
					else
					{
						invoiceType.ReturnsAmountSpecified = false;
					}
					ReceiptData.ZaPlacilo = AppUtilities.StrDec(txtZaplacilo.Text, 2);
					invoiceType.PaymentAmount = ReceiptData.ZaPlacilo;
					// These numbers decide whether a TaxesPerSeller block is created at all. Its
					// sections are added only for the bases that are not zero and the amount
					// strings that are not empty.
					int sellerTaxLength = ReceiptData.SellerTaxNum.Length;
					decimal vatBase = AppUtilities.RoundDec(textPdvOsno.Text, 2);
					decimal vatBase95 = AppUtilities.RoundDec(txtDdvOsn95.Text, 2);
					decimal vatBase22 = AppUtilities.RoundDec(txtDdvOsn22.Text, 2);
					decimal flatRateBase = AppUtilities.RoundDec(txtPauOsn.Text, 2);
					ReceiptData.OtherTaxesAmount = AppUtilities.StrDec(txtOstDavekDejat.Text, 2);
					ReceiptData.OprostDobav = AppUtilities.StrDec(txtOprostDobav.Text, 2);
					ReceiptData.dobavPo76ClZak = AppUtilities.StrDec(txtDobavPo76ClZak.Text, 2);
					ReceiptData.neondavDobav = AppUtilities.StrDec(txtNeondavDobav.Text, 2);
					ReceiptData.dobavPosebUred = AppUtilities.StrDec(txtDobavPosebUred.Text, 2);
					// If none of these conditions hold, invoiceType.TaxesPerSeller is never set,
					// so the request goes out without that block.
					if (sellerTaxLength > 0 || vatBase != 0m || vatBase95 != 0m || vatBase22 != 0m || flatRateBase != 0m || ReceiptData.OtherTaxesAmount.Length > 0 || ReceiptData.OprostDobav.Length > 0 || ReceiptData.dobavPo76ClZak.Length > 0 || ReceiptData.neondavDobav.Length > 0 || ReceiptData.dobavPosebUred.Length > 0)
					{
						TaxesPerSellerType taxesPerSeller = new TaxesPerSellerType();
						if (sellerTaxLength > 0)
						{
							taxesPerSeller.SellerTaxNumber = ReceiptData.SellerTaxNum;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (vatBase != 0m || vatBase95 != 0m || vatBase22 != 0m)
						{
							if (vatBase != 0m)
							{
								// The general VAT line takes its rate from textPdvPost. The two
								// lines below use the fixed rates "9.50" and "22.00" with their
								// own base and amount fields.
								VATType vat = new VATType();
								vat.TaxRate = AppUtilities.StrDec(textPdvPost.Text, 2);
								vat.TaxableAmount = AppUtilities.StrDec(textPdvOsno.Text, 2);
								vat.TaxAmount = AppUtilities.StrDec(textPdvIznos.Text, 2);
								taxesPerSeller.VAT.Add(vat);
								invoiceType.TaxesPerSeller = taxesPerSeller;
							}
							if (vatBase95 != 0m)
							{
								VATType vat95 = new VATType();
								vat95.TaxRate = "9.50";
								vat95.TaxableAmount = AppUtilities.StrDec(txtDdvOsn95.Text, 2);
								vat95.TaxAmount = AppUtilities.StrDec(txtDdvIzn95.Text, 2);
								taxesPerSeller.VAT.Add(vat95);
								invoiceType.TaxesPerSeller = taxesPerSeller;
							}
							if (vatBase22 != 0m)
							{
								VATType vat22 = new VATType();
								vat22.TaxRate = "22.00";
								vat22.TaxableAmount = AppUtilities.StrDec(txtDdvOsn22.Text, 2);
								vat22.TaxAmount = AppUtilities.StrDec(txtDdvIzn22.Text, 2);
								taxesPerSeller.VAT.Add(vat22);
								invoiceType.TaxesPerSeller = taxesPerSeller;
							}
						}
						if (flatRateBase != 0m)
						{
							FlatRateCompensationType flatRate = new FlatRateCompensationType();
							flatRate.FlatRateRate = AppUtilities.StrDec(txtPauPost.Text, 2);
							flatRate.FlatRateTaxableAmount = AppUtilities.StrDec(txtPauOsn.Text, 2);
							flatRate.FlatRateAmount = AppUtilities.StrDec(txtPauIzn.Text, 2);
							taxesPerSeller.FlatRateCompensation.Add(flatRate);
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (ReceiptData.OtherTaxesAmount.Length > 0)
						{
							taxesPerSeller.OtherTaxesAmount = ReceiptData.OtherTaxesAmount;
							taxesPerSeller.OtherTaxesAmountSpecified = true;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (ReceiptData.OprostDobav.Length > 0)
						{
							taxesPerSeller.ExemptVATTaxableAmount = ReceiptData.OprostDobav;
							taxesPerSeller.ExemptVATTaxableAmountSpecified = true;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (ReceiptData.dobavPo76ClZak.Length > 0)
						{
							taxesPerSeller.ReverseVATTaxableAmount = ReceiptData.dobavPo76ClZak;
							taxesPerSeller.ReverseVATTaxableAmountSpecified = true;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (ReceiptData.neondavDobav.Length > 0)
						{
							taxesPerSeller.NontaxableAmount = ReceiptData.neondavDobav;
							taxesPerSeller.NontaxableAmountSpecified = true;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
						if (ReceiptData.dobavPosebUred.Length > 0)
						{
							taxesPerSeller.SpecialTaxRulesAmount = ReceiptData.dobavPosebUred;
							taxesPerSeller.SpecialTaxRulesAmountSpecified = true;
							invoiceType.TaxesPerSeller = taxesPerSeller;
						}
					}
					// An empty operator tax number, for example when chkStranac has cleared it,
					// marks the operator as foreign instead of sending a number.
					if (ReceiptData.OibOper.Length == 0)
					{
						invoiceType.ForeignOperator = true;
						invoiceType.ForeignOperatorSpecified = true;
					}
					else
					{
						invoiceType.OperatorTaxNumber = ReceiptData.OibOper;
						invoiceType.ForeignOperatorSpecified = false;
					}
					// The result depends on the owner tax number, the issue time, the invoice
					// number, the premise, the device and the raw total text. Any of these
					// changing later would make it differ from what was sent.
					string protectedId = ZOI.Izracunaj(RegistrySettings.OwnerTaxId, InvoiceHeader.DatVrijeme, ReceiptFiles.ReceiptMarkNumber,
						ReceiptFiles.OznPosPr, ReceiptFiles.DeviceMark, textRacunUkup.Text);
					invoiceType.ProtectedID = protectedId;
					textZastKod.Text = protectedId;
					// Takes the protected ID just computed, so this call must come after
					// ZOI.Izracunaj.
					string decimalRecord = ZOI.IzracunajDest(protectedId, InvoiceHeader.DatVrijeme, RegistrySettings.OwnerTaxId);

					txtBase10.Text = decimalRecord;

					if (checkNakadnoDost.Checked)
					{
						invoiceType.SubsequentSubmit = true;
						invoiceType.SubsequentSubmitSpecified = true;
					}
					else
					{
						invoiceType.SubsequentSubmitSpecified = false;
					}
					// Only one of these two reference blocks can be filled in, because the two
					// checkbox handlers keep them mutually exclusive.
					if (chkSpremElNapRac.Checked)
					{
						invoiceType.ReferenceInvoiceSpecified = true;
						InvoiceTypeReferenceInvoice referenceInvoice = new InvoiceTypeReferenceInvoice();
						InvoiceHeader.DatVrijSprem = FiscalHelpers.GetFormatDateTime(dateDatumSpremRacuna.Value);
						referenceInvoice.ReferenceInvoiceIssueDateTime = InvoiceHeader.DatVrijSprem;
						invoiceType.ReferenceInvoice = referenceInvoice;
						IdentifierType referenceIdentifier = new IdentifierType();
						referenceIdentifier.BusinessPremiseID = txtPPspremeb.Text.Trim();
						referenceIdentifier.ElectronicDeviceID = txtBlgSpremeb.Text.Trim();
						referenceIdentifier.InvoiceNumber = txtRacSprememb.Text.Trim();
						invoiceType.ReferenceInvoice.ReferenceInvoiceIdentifier = referenceIdentifier;
					}
					else
					{
						invoiceType.ReferenceInvoiceSpecified = false;
					}
					if (chkKnjigaRac.Checked)
					{
						invoiceType.ReferenceSalesBookSpecified = true;
						InvoiceTypeReferenceSalesBook salesBook = new InvoiceTypeReferenceSalesBook();
						// The sales-book reference uses FormatirajDatum, while the other two dates
						// use GetFormatDateTime. Its picker shows only the date.
						InvoiceHeader.DatVrijSpremKnji = FiscalHelpers.FormatirajDatum(dateDatumSpremBookRacuna.Value);
						salesBook.ReferenceSalesBookIssueDate = InvoiceHeader.DatVrijSpremKnji;
						invoiceType.ReferenceSalesBook = salesBook;
						SalesBookIdentifierType salesBookIdentifier = new SalesBookIdentifierType();
						salesBookIdentifier.InvoiceNumber = txtRacSpremembBook.Text.Trim();
						salesBookIdentifier.SetNumber = txtStevSetSpremebBook.Text.Trim();
						salesBookIdentifier.SerialNumber = txtSerStevilBook.Text.Trim();
						invoiceType.ReferenceSalesBook.ReferenceSalesBookIdentifier = salesBookIdentifier;
					}
					else
					{
						invoiceType.ReferenceSalesBookSpecified = false;
					}
					// Emptiness is judged after trimming, but the untrimmed text is what goes into
					// SpecialNotes.
					if (!string.IsNullOrEmpty(textSpecNamjena.Text.Trim()))
					{
						invoiceType.SpecialNotes = textSpecNamjena.Text;
					}
					InvoiceRequest invoiceRequest = new InvoiceRequest();
					invoiceRequest.Id = "data";
					invoiceRequest.Item = invoiceType;
					// A new GUID string, 36 characters long, is used as the MessageID on every
					// send, which is why the reply check below expects 36 characters.
					HeaderType header = new HeaderType
					{
						DateTime = FiscalHelpers.DohvatiFormatiranoTrenutnoDatumVrijeme(),
						MessageID = Guid.NewGuid().ToString()
					};
					invoiceRequest.Header = header;
					TlsSoap webService = new TlsSoap();
					// AppState.sIdMessage is cleared here. The MessageID check further down can
					// only succeed if the send fills it in, because an empty string never equals a
					// 36-character value.
					AppState.bSnimanje = true;
					AppState.bParseID = true;
					AppState.sIdMessage = "";
					Stopwatch stopwatch = new Stopwatch();
					stopwatch.Start();
					XmlDocument response = webService.SendInvoice(invoiceRequest, RegistrySettings.PrivateCertName);
					stopwatch.Stop();
					// Formats the elapsed time as seconds.milliseconds. For example, 1 s and 234
					// ms is shown as "1.234".
					label26.Text = $"Odzivni čas: {(int)stopwatch.Elapsed.TotalSeconds}.{stopwatch.Elapsed.Milliseconds:000} [ss.msec]";
					if (response != null)
					{
						string errorMessage = "";
						// PXml leaves its match in XmlParseState.sMid. The error code is copied
						// before the second PXml call overwrites that value with the message.
						if (AppUtilities.PXml(response.InnerXml, "<fu:ErrorCode>", "</fu:ErrorCode>", "", "", 0))
						{
							string sMid = XmlParseState.sMid;
							if (AppUtilities.PXml(response.InnerXml, "<fu:ErrorMessage>", "</fu:ErrorMessage>", "", "", 0))
							{
								errorMessage = XmlParseState.sMid;
							}
							FiscalHelpers.TrcLog(sMid, errorMessage);
							MessageBox.Show(sMid + " " + errorMessage);
						}
						else
						{
							string eor = XmlDokumenti.DohvatiJir(response);
							// The EOR is accepted only at GUID string length. Any other length is
							// logged together with the raw reply.
							if (eor.Length == 36)
							{
								XmlParseState.sMid = "";
								AppUtilities.PXml(response.InnerXml, "<fu:MessageID>", "</fu:MessageID>", "", "", 0);
								// Both the length and an exact match with AppState.sIdMessage are
								// required before the invoice counts as posted.
								if (XmlParseState.sMid.Length == 36 && XmlParseState.sMid == AppState.sIdMessage)
								{
									// Saves the receipt state, then makes this number the new last
									// posted one. The next send must therefore use a larger
									// number, and btnNoviRacun_Click counts up from it.
									AppUtilities.Save_rrac();
									ReceiptFiles.ProknjBrojRac = ReceiptFiles.ReceiptMarkNumber;
									FiscalHelpers.TrcLog("D802", response.InnerXml);
									MessageBox.Show("Račun je pravilno knjižen:\n EOR = " + eor + "\n ID = " + XmlParseState.sMid);
									btnNoviRacun.Visible = true;
									// Returning here skips the line that shows button1 again, so
									// after a success the only way forward is the new-invoice
									// button.
									return;
								}
								else
								{
									FiscalHelpers.TrcLog("D990", "Error odgovor naredi enako ID sporočila");
									MessageBox.Show("Error odgovor naredi enako ID sporočila" + XmlParseState.sMid);
								}
							}
							else
							{
								FiscalHelpers.TrcLog("D990", "Error Odgovor je stigao bez Jir-a: " + response.InnerXml);
								MessageBox.Show("Error Odgovor je prišel brez Eor-a: " + eor);
							}
						}
					}
					else
					{
						// A null reply from SendInvoice is logged under D999 with a generic text.
						string unknownError = "Napaka ni znana..";
						FiscalHelpers.TrcLog("D999", unknownError);
						MessageBox.Show(unknownError);
					}
					button1.Visible = true;
				}
			}
		}

		/// <summary>
		/// Sends an echo request and shows the reply text, or the error code and message. The
		/// button is disabled during the call, and bParseID is false for this request, unlike in
		/// the invoice send.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			button3.Enabled = false;
			TlsSoap webService = new TlsSoap();
			AppState.bSnimanje = true;
			AppState.bParseID = false;
			AppState.sIdMessage = "";
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			XmlDocument response = webService.PosaljiEcho("Echo servera porezne uprave je ok");
			stopwatch.Stop();
			label26.Text = $"Odzivni čas: {(int)stopwatch.Elapsed.TotalSeconds}.{stopwatch.Elapsed.Milliseconds:000} [ss.msec]";
			if (response != null)
			{
				string errorMessage = "";
				if (AppUtilities.PXml(response.InnerXml, "<fu:ErrorCode>", "</fu:ErrorCode>", "", "", 0))
				{
					string sMid = XmlParseState.sMid;
					if (AppUtilities.PXml(response.InnerXml, "<fu:ErrorMessage>", "</fu:ErrorMessage>", "", "", 0))
					{
						errorMessage = XmlParseState.sMid;
					}
					string message = " " + errorMessage;
					FiscalHelpers.TrcLog(sMid, message);
					MessageBox.Show(sMid + message);
				}
				else
				{
					FiscalHelpers.TrcLog("D800", response.InnerXml);
					MessageBox.Show(response.InnerText);
				}
			}
			else
			{
				string unknownError = " Greška nije poznata..";
				FiscalHelpers.TrcLog("D999", unknownError);
				MessageBox.Show(unknownError);
			}
			button3.Enabled = true;
		}

		/// <summary>
		/// ChecNumber decides from the typed character and the current text whether the keystroke
		/// is blocked. Only the total field and the general VAT fields are filtered this way.
		/// </summary>
		private void textRacunUkup_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = AppUtilities.ChecNumber(e.KeyChar, textRacunUkup.Text);
		}

		private void textPdvPost_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = AppUtilities.ChecNumber(e.KeyChar, textPdvPost.Text);
		}

		private void textPdvOsno_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = AppUtilities.ChecNumber(e.KeyChar, textPdvOsno.Text);
		}

		private void textPdvIznos_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = AppUtilities.ChecNumber(e.KeyChar, textPdvIznos.Text);
		}

		/// <summary>
		/// Checking the box clears the operator tax number and locks the field. The empty value
		/// then makes the send path mark the operator as foreign.
		/// </summary>
		private void chkStranac_CheckedChanged(object sender, EventArgs e)
		{
			if (chkStranac.Checked)
			{
				textOibOper.Text = "";
				textOibOper.ReadOnly = true;
			}
			else
			{
				textOibOper.ReadOnly = false;
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			dateDatumRacuna.Value = DateTime.Now;
		}

		/// <summary>
		/// Offers the number after the last posted one, for example "42" becomes "43". It also
		/// restores the send button and restarts the timer so the issue time follows the clock
		/// again.
		/// </summary>
		private void btnNoviRacun_Click(object sender, EventArgs e)
		{
			int nextNumber = Convert.ToInt32(ReceiptFiles.ProknjBrojRac) + 1;
			textBrojRacuna.Text = $"{nextNumber}";
			btnNoviRacun.Visible = false;
			button1.Visible = true;
			timer1.Enabled = true;
		}

		/// <summary>
		/// Unchecking the other box raises its CheckedChanged, but that handler does nothing when
		/// its box is unchecked, so the two handlers do not call each other in a loop.
		/// </summary>
		private void chkSpremElNapRac_CheckedChanged(object sender, EventArgs e)
		{
			if (chkSpremElNapRac.Checked)
			{
				chkKnjigaRac.Checked = false;
			}
		}

		private void chkKnjigaRac_CheckedChanged(object sender, EventArgs e)
		{
			if (chkKnjigaRac.Checked)
			{
				chkSpremElNapRac.Checked = false;
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns timer1 because the timer was created with
		/// components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates, positions and wires every control and event handler. It must run before any
		/// handler, because they all read these fields. The default texts "0,00" use a decimal
		/// comma.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PU_RACUN));
			groupBox2 = new GroupBox();
			chkStranac = new CheckBox();
			label27 = new Label();
			txtZaplacilo = new TextBox();
			label30 = new Label();
			textNaknadIznos = new TextBox();
			label21 = new Label();
			textRacunUkup = new TextBox();
			label24 = new Label();
			textOibOper = new TextBox();
			label23 = new Label();
			textZastKod = new TextBox();
			label36 = new Label();
			label34 = new Label();
			label35 = new Label();
			label33 = new Label();
			txtCustomeTaxNum = new TextBox();
			label32 = new Label();
			comboOznSlijednosti = new ComboBox();
			dateDatumRacuna = new DateTimePicker();
			textOznakaPros = new TextBox();
			label17 = new Label();
			textBrojRacuna = new TextBox();
			textBrojBalg = new TextBox();
			label14 = new Label();
			label15 = new Label();
			label16 = new Label();
			label18 = new Label();
			textOibVlasnika = new TextBox();
			label20 = new Label();
			chkSpremElNapRac = new CheckBox();
			label31 = new Label();
			button1 = new Button();
			label26 = new Label();
			button3 = new Button();
			label41 = new Label();
			label42 = new Label();
			label46 = new Label();
			label47 = new Label();
			label48 = new Label();
			groupBox3 = new GroupBox();
			label7 = new Label();
			label4 = new Label();
			label2 = new Label();
			txtRacSprememb = new TextBox();
			label5 = new Label();
			dateDatumSpremRacuna = new DateTimePicker();
			label6 = new Label();
			txtBlgSpremeb = new TextBox();
			txtPPspremeb = new TextBox();
			label8 = new Label();
			label10 = new Label();
			groupBox4 = new GroupBox();
			label11 = new Label();
			label3 = new Label();
			label19 = new Label();
			label1 = new Label();
			txtRacSpremembBook = new TextBox();
			chkKnjigaRac = new CheckBox();
			label22 = new Label();
			dateDatumSpremBookRacuna = new DateTimePicker();
			label25 = new Label();
			txtSerStevilBook = new TextBox();
			txtStevSetSpremebBook = new TextBox();
			label49 = new Label();
			label28 = new Label();
			btnNoviRacun = new Button();
			timer1 = new Timer(components);
			label38 = new Label();
			label37 = new Label();
			textPdvIznos = new TextBox();
			textPdvOsno = new TextBox();
			textPdvPost = new TextBox();
			label12 = new Label();
			label13 = new Label();
			label9 = new Label();
			txtSelerTaxNum = new TextBox();
			label39 = new Label();
			label40 = new Label();
			txtDdvOsn22 = new TextBox();
			txtDdvOsn95 = new TextBox();
			txtDdvIzn22 = new TextBox();
			txtDdvIzn95 = new TextBox();
			txtPauIzn = new TextBox();
			txtPauOsn = new TextBox();
			txtPauPost = new TextBox();
			label45 = new Label();
			label44 = new Label();
			label43 = new Label();
			label50 = new Label();
			checkNakadnoDost = new CheckBox();
			label29 = new Label();
			textSpecNamjena = new TextBox();
			groupBox1 = new GroupBox();
			txtDobavPosebUred = new TextBox();
			txtNeondavDobav = new TextBox();
			txtDobavPo76ClZak = new TextBox();
			txtOprostDobav = new TextBox();
			txtOstDavekDejat = new TextBox();
			txtBase10 = new TextBox();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox1.SuspendLayout();
			SuspendLayout();
			groupBox2.Controls.Add(chkStranac);
			groupBox2.Controls.Add(label27);
			groupBox2.Controls.Add(txtZaplacilo);
			groupBox2.Controls.Add(label30);
			groupBox2.Controls.Add(textNaknadIznos);
			groupBox2.Controls.Add(label21);
			groupBox2.Controls.Add(textRacunUkup);
			groupBox2.Controls.Add(label24);
			groupBox2.Controls.Add(textOibOper);
			groupBox2.Controls.Add(label23);
			groupBox2.Controls.Add(textZastKod);
			groupBox2.Controls.Add(label36);
			groupBox2.Controls.Add(label34);
			groupBox2.Controls.Add(label35);
			groupBox2.Controls.Add(label33);
			groupBox2.Controls.Add(txtCustomeTaxNum);
			groupBox2.Controls.Add(label32);
			groupBox2.Controls.Add(comboOznSlijednosti);
			groupBox2.Controls.Add(dateDatumRacuna);
			groupBox2.Controls.Add(textOznakaPros);
			groupBox2.Controls.Add(label17);
			groupBox2.Controls.Add(textBrojRacuna);
			groupBox2.Controls.Add(textBrojBalg);
			groupBox2.Controls.Add(label14);
			groupBox2.Controls.Add(label15);
			groupBox2.Controls.Add(label16);
			groupBox2.Controls.Add(label18);
			groupBox2.Controls.Add(textOibVlasnika);
			groupBox2.Controls.Add(label20);
			groupBox2.Location = new Point(8, 6);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(461, 320);
			groupBox2.TabIndex = 2;
			groupBox2.TabStop = false;
			groupBox2.Text = "Račun";
			chkStranac.AutoSize = true;
			chkStranac.BackColor = SystemColors.Menu;
			chkStranac.Location = new Point(299, 274);
			chkStranac.Name = "chkStranac";
			chkStranac.Size = new Size(129, 17);
			chkStranac.TabIndex = 93;
			chkStranac.TabStop = false;
			chkStranac.Text = "Nima slovenske IDŠT";
			chkStranac.UseVisualStyleBackColor = false;
			chkStranac.CheckedChanged += new EventHandler(chkStranac_CheckedChanged);
			label27.AutoSize = true;
			label27.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
			label27.ForeColor = SystemColors.HotTrack;
			label27.Location = new Point(9, 248);
			label27.Name = "label27";
			label27.Size = new Size(177, 16);
			label27.TabIndex = 92;
			label27.Text = "Vrednost za plačilo EUR";
			txtZaplacilo.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
			txtZaplacilo.ForeColor = SystemColors.HotTrack;
			txtZaplacilo.Location = new Point(193, 245);
			txtZaplacilo.MaxLength = 15;
			txtZaplacilo.Name = "txtZaplacilo";
			txtZaplacilo.Size = new Size(161, 22);
			txtZaplacilo.TabIndex = 7;
			txtZaplacilo.Text = "0,00";
			label30.AutoSize = true;
			label30.Location = new Point(6, 222);
			label30.Name = "label30";
			label30.Size = new Size(177, 13);
			label30.TabIndex = 88;
			label30.Text = "Znesek povračil (vračilo embalaže..)";
			textNaknadIznos.Location = new Point(193, 219);
			textNaknadIznos.MaxLength = 15;
			textNaknadIznos.Name = "textNaknadIznos";
			textNaknadIznos.Size = new Size(132, 20);
			textNaknadIznos.TabIndex = 6;
			textNaknadIznos.TabStop = false;
			label21.AutoSize = true;
			label21.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
			label21.ForeColor = SystemColors.HotTrack;
			label21.Location = new Point(38, 193);
			label21.Name = "label21";
			label21.Size = new Size(149, 16);
			label21.TabIndex = 87;
			label21.Text = "Skupen znesek EUR";
			textRacunUkup.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
			textRacunUkup.ForeColor = SystemColors.HotTrack;
			textRacunUkup.Location = new Point(193, 191);
			textRacunUkup.MaxLength = 15;
			textRacunUkup.Name = "textRacunUkup";
			textRacunUkup.Size = new Size(161, 22);
			textRacunUkup.TabIndex = 5;
			textRacunUkup.Text = "0,00";
			textRacunUkup.KeyPress += new KeyPressEventHandler(textRacunUkup_KeyPress);
			label24.AutoSize = true;
			label24.Location = new Point(16, 300);
			label24.Name = "label24";
			label24.Size = new Size(171, 13);
			label24.TabIndex = 90;
			label24.Text = "Zaščitna oznaka izdajatelja računa";
			textOibOper.Location = new Point(193, 273);
			textOibOper.MaxLength = 8;
			textOibOper.Name = "textOibOper";
			textOibOper.Size = new Size(100, 20);
			textOibOper.TabIndex = 8;
			label23.AutoSize = true;
			label23.Location = new Point(77, 276);
			label23.Name = "label23";
			label23.Size = new Size(110, 13);
			label23.TabIndex = 89;
			label23.Text = "Davčna št. blagajnika";
			textZastKod.BackColor = SystemColors.Info;
			textZastKod.Location = new Point(193, 297);
			textZastKod.Name = "textZastKod";
			textZastKod.ReadOnly = true;
			textZastKod.Size = new Size(261, 20);
			textZastKod.TabIndex = 91;
			textZastKod.TextAlign = HorizontalAlignment.Center;
			label36.AutoSize = true;
			label36.Location = new Point(6, 170);
			label36.Name = "label36";
			label36.Size = new Size(179, 13);
			label36.TabIndex = 14;
			label36.Text = "Davčna št. kupca (za namene DDV)";
			label34.AutoSize = true;
			label34.Location = new Point(374, 144);
			label34.Name = "label34";
			label34.Size = new Size(37, 13);
			label34.TabIndex = 13;
			label34.Text = "(1-0-9)";
			label35.AutoSize = true;
			label35.Location = new Point(374, 170);
			label35.Name = "label35";
			label35.Size = new Size(71, 13);
			label35.TabIndex = 14;
			label35.Text = "(0-9, a-z, A-Z)";
			label33.AutoSize = true;
			label33.Location = new Point(374, 119);
			label33.Name = "label33";
			label33.Size = new Size(71, 13);
			label33.TabIndex = 12;
			label33.Text = "(0-9, a-z, A-Z)";
			txtCustomeTaxNum.Location = new Point(193, 167);
			txtCustomeTaxNum.MaxLength = 20;
			txtCustomeTaxNum.Name = "txtCustomeTaxNum";
			txtCustomeTaxNum.Size = new Size(161, 20);
			txtCustomeTaxNum.TabIndex = 4;
			label32.AutoSize = true;
			label32.Location = new Point(374, 94);
			label32.Name = "label32";
			label32.Size = new Size(71, 13);
			label32.TabIndex = 11;
			label32.Text = "(0-9, a-z, A-Z)";
			comboOznSlijednosti.BackColor = SystemColors.Window;
			comboOznSlijednosti.FormattingEnabled = true;
			comboOznSlijednosti.Items.AddRange(new object[]
			{
				"B – po posamezni elektronski napravi (blagajna)",
				"C – centralno na nivoju poslovnega prostora"
			});
			comboOznSlijednosti.Location = new Point(193, 64);
			comboOznSlijednosti.Name = "comboOznSlijednosti";
			comboOznSlijednosti.Size = new Size(261, 21);
			comboOznSlijednosti.TabIndex = 0;
			dateDatumRacuna.AllowDrop = true;
			dateDatumRacuna.CalendarMonthBackground = SystemColors.Info;
			dateDatumRacuna.CalendarTrailingForeColor = SystemColors.Info;
			dateDatumRacuna.CustomFormat = "dd.MM.yyyyTHH:mm:ss";
			dateDatumRacuna.Enabled = false;
			dateDatumRacuna.Format = DateTimePickerFormat.Custom;
			dateDatumRacuna.Location = new Point(193, 38);
			dateDatumRacuna.Name = "dateDatumRacuna";
			dateDatumRacuna.Size = new Size(161, 20);
			dateDatumRacuna.TabIndex = 3;
			textOznakaPros.BackColor = SystemColors.Window;
			textOznakaPros.Location = new Point(193, 91);
			textOznakaPros.MaxLength = 20;
			textOznakaPros.Name = "textOznakaPros";
			textOznakaPros.Size = new Size(161, 20);
			textOznakaPros.TabIndex = 1;
			textOznakaPros.TabStop = false;
			label17.AutoSize = true;
			label17.Location = new Point(6, 66);
			label17.Name = "label17";
			label17.Size = new Size(190, 13);
			label17.TabIndex = 5;
			label17.Text = "Način dodelitve št. računa (privzeto=B)";
			textBrojRacuna.Location = new Point(193, 141);
			textBrojRacuna.MaxLength = 20;
			textBrojRacuna.Name = "textBrojRacuna";
			textBrojRacuna.Size = new Size(161, 20);
			textBrojRacuna.TabIndex = 3;
			textBrojBalg.BackColor = SystemColors.ControlLightLight;
			textBrojBalg.Location = new Point(193, 116);
			textBrojBalg.MaxLength = 20;
			textBrojBalg.Name = "textBrojBalg";
			textBrojBalg.Size = new Size(161, 20);
			textBrojBalg.TabIndex = 2;
			textBrojBalg.TabStop = false;
			label14.AutoSize = true;
			label14.Location = new Point(6, 94);
			label14.Name = "label14";
			label14.Size = new Size(143, 13);
			label14.TabIndex = 8;
			label14.Text = "Oznaka poslovnega prostora";
			label15.AutoSize = true;
			label15.Location = new Point(6, 119);
			label15.Name = "label15";
			label15.Size = new Size(144, 13);
			label15.TabIndex = 7;
			label15.Text = "Oznaka elektronske naprave";
			label16.AutoSize = true;
			label16.Location = new Point(6, 144);
			label16.Name = "label16";
			label16.Size = new Size(149, 13);
			label16.TabIndex = 6;
			label16.Text = "Št. računa (brez vodilnih ničel)";
			label18.AutoSize = true;
			label18.BackColor = SystemColors.Menu;
			label18.Location = new Point(6, 44);
			label18.Name = "label18";
			label18.Size = new Size(135, 13);
			label18.TabIndex = 4;
			label18.Text = "Datum in čas izdaje računa";
			textOibVlasnika.BackColor = SystemColors.Info;
			textOibVlasnika.Location = new Point(193, 15);
			textOibVlasnika.Name = "textOibVlasnika";
			textOibVlasnika.ReadOnly = true;
			textOibVlasnika.Size = new Size(132, 20);
			textOibVlasnika.TabIndex = 1;
			textOibVlasnika.TabStop = false;
			label20.AutoSize = true;
			label20.Location = new Point(9, 18);
			label20.Name = "label20";
			label20.Size = new Size(133, 13);
			label20.TabIndex = 0;
			label20.Text = "Davčna številka certifikata";
			chkSpremElNapRac.AutoSize = true;
			chkSpremElNapRac.BackColor = SystemColors.ControlLightLight;
			chkSpremElNapRac.Location = new Point(193, 15);
			chkSpremElNapRac.Name = "chkSpremElNapRac";
			chkSpremElNapRac.Size = new Size(61, 17);
			chkSpremElNapRac.TabIndex = 0;
			chkSpremElNapRac.TabStop = false;
			chkSpremElNapRac.Text = "DA/NE";
			chkSpremElNapRac.UseVisualStyleBackColor = false;
			chkSpremElNapRac.CheckedChanged += new EventHandler(chkSpremElNapRac_CheckedChanged);
			label31.AutoSize = true;
			label31.Location = new Point(6, 15);
			label31.Name = "label31";
			label31.Size = new Size(163, 13);
			label31.TabIndex = 9;
			label31.Text = "Izdan preko elektronske naprave";
			button1.Location = new Point(824, 469);
			button1.Name = "button1";
			button1.Size = new Size(82, 23);
			button1.TabIndex = 1;
			button1.Text = "Pošlji";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			label26.AutoSize = true;
			label26.Location = new Point(209, 476);
			label26.Name = "label26";
			label26.Size = new Size(33, 13);
			label26.TabIndex = 41;
			label26.Text = "Time:";
			button3.Location = new Point(22, 470);
			button3.Name = "button3";
			button3.Size = new Size(168, 23);
			button3.TabIndex = 0;
			button3.Text = "Echo odgovor strežnika FURS";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			label41.AutoSize = true;
			label41.Location = new Point(536, 163);
			label41.Name = "label41";
			label41.Size = new Size(102, 13);
			label41.TabIndex = 73;
			label41.Text = "Ostali davki/dajatve";
			label42.AutoSize = true;
			label42.Location = new Point(536, 185);
			label42.Name = "label42";
			label42.Size = new Size(137, 13);
			label42.TabIndex = 75;
			label42.Text = "Vrednost oproščenih dobav";
			label46.AutoSize = true;
			label46.Location = new Point(536, 207);
			label46.Name = "label46";
			label46.Size = new Size(190, 13);
			label46.TabIndex = 77;
			label46.Text = "Vrednost dobav po 76.a členu Zakona";
			label47.AutoSize = true;
			label47.Location = new Point(536, 230);
			label47.Name = "label47";
			label47.Size = new Size(153, 13);
			label47.TabIndex = 79;
			label47.Text = "Vrednost neobdavčljivih dobav";
			label48.AutoSize = true;
			label48.Location = new Point(536, 252);
			label48.Name = "label48";
			label48.Size = new Size(205, 13);
			label48.TabIndex = 81;
			label48.Text = "Dobav, ki se nanaša na posebne ureditve";
			groupBox3.Controls.Add(label7);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(txtRacSprememb);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(dateDatumSpremRacuna);
			groupBox3.Controls.Add(label6);
			groupBox3.Controls.Add(txtBlgSpremeb);
			groupBox3.Controls.Add(label31);
			groupBox3.Controls.Add(txtPPspremeb);
			groupBox3.Controls.Add(chkSpremElNapRac);
			groupBox3.Controls.Add(label8);
			groupBox3.Controls.Add(label10);
			groupBox3.Location = new Point(8, 333);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(461, 131);
			groupBox3.TabIndex = 83;
			groupBox3.TabStop = false;
			groupBox3.Text = "Številka računa, ki se spreminja";
			label7.AutoSize = true;
			label7.Location = new Point(6, 59);
			label7.Name = "label7";
			label7.Size = new Size(143, 13);
			label7.TabIndex = 20;
			label7.Text = "Oznaka poslovnega prostora";
			label4.AutoSize = true;
			label4.Location = new Point(374, 106);
			label4.Name = "label4";
			label4.Size = new Size(37, 13);
			label4.TabIndex = 23;
			label4.Text = "(1-0-9)";
			label2.AutoSize = true;
			label2.BackColor = SystemColors.Menu;
			label2.Location = new Point(6, 37);
			label2.Name = "label2";
			label2.Size = new Size(135, 13);
			label2.TabIndex = 15;
			label2.Text = "Datum in čas izdaje računa";
			txtRacSprememb.Location = new Point(193, 103);
			txtRacSprememb.MaxLength = 20;
			txtRacSprememb.Name = "txtRacSprememb";
			txtRacSprememb.Size = new Size(161, 20);
			txtRacSprememb.TabIndex = 4;
			label5.AutoSize = true;
			label5.Location = new Point(374, 83);
			label5.Name = "label5";
			label5.Size = new Size(71, 13);
			label5.TabIndex = 22;
			label5.Text = "(0-9, a-z, A-Z)";
			dateDatumSpremRacuna.AllowDrop = true;
			dateDatumSpremRacuna.CalendarMonthBackground = SystemColors.Info;
			dateDatumSpremRacuna.CalendarTrailingForeColor = SystemColors.Info;
			dateDatumSpremRacuna.CustomFormat = "dd.MM.yyyyTHH:mm:ss";
			dateDatumSpremRacuna.Format = DateTimePickerFormat.Custom;
			dateDatumSpremRacuna.Location = new Point(193, 32);
			dateDatumSpremRacuna.Name = "dateDatumSpremRacuna";
			dateDatumSpremRacuna.Size = new Size(161, 20);
			dateDatumSpremRacuna.TabIndex = 1;
			label6.AutoSize = true;
			label6.Location = new Point(374, 59);
			label6.Name = "label6";
			label6.Size = new Size(71, 13);
			label6.TabIndex = 21;
			label6.Text = "(0-9, a-z, A-Z)";
			txtBlgSpremeb.BackColor = SystemColors.ControlLightLight;
			txtBlgSpremeb.Location = new Point(193, 80);
			txtBlgSpremeb.Name = "txtBlgSpremeb";
			txtBlgSpremeb.Size = new Size(161, 20);
			txtBlgSpremeb.TabIndex = 3;
			txtPPspremeb.BackColor = SystemColors.Window;
			txtPPspremeb.Location = new Point(193, 56);
			txtPPspremeb.MaxLength = 20;
			txtPPspremeb.Name = "txtPPspremeb";
			txtPPspremeb.Size = new Size(161, 20);
			txtPPspremeb.TabIndex = 2;
			label8.AutoSize = true;
			label8.Location = new Point(6, 83);
			label8.Name = "label8";
			label8.Size = new Size(144, 13);
			label8.TabIndex = 19;
			label8.Text = "Oznaka elektronske naprave";
			label10.AutoSize = true;
			label10.Location = new Point(6, 106);
			label10.Name = "label10";
			label10.Size = new Size(149, 13);
			label10.TabIndex = 17;
			label10.Text = "Št. računa (brez vodilnih ničel)";
			groupBox4.Controls.Add(label11);
			groupBox4.Controls.Add(label3);
			groupBox4.Controls.Add(label19);
			groupBox4.Controls.Add(label1);
			groupBox4.Controls.Add(txtRacSpremembBook);
			groupBox4.Controls.Add(chkKnjigaRac);
			groupBox4.Controls.Add(label22);
			groupBox4.Controls.Add(dateDatumSpremBookRacuna);
			groupBox4.Controls.Add(label25);
			groupBox4.Controls.Add(txtSerStevilBook);
			groupBox4.Controls.Add(txtStevSetSpremebBook);
			groupBox4.Controls.Add(label49);
			groupBox4.Controls.Add(label28);
			groupBox4.Location = new Point(475, 333);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new Size(433, 127);
			groupBox4.TabIndex = 84;
			groupBox4.TabStop = false;
			groupBox4.Text = "Številka računa iz vezane knjige računov, ki se spreminja";
			label11.AutoSize = true;
			label11.Location = new Point(4, 105);
			label11.Name = "label11";
			label11.Size = new Size(152, 13);
			label11.TabIndex = 29;
			label11.Text = "Serijska številka vezane knjige";
			label3.AutoSize = true;
			label3.BackColor = SystemColors.Menu;
			label3.Location = new Point(4, 37);
			label3.Name = "label3";
			label3.Size = new Size(135, 13);
			label3.TabIndex = 16;
			label3.Text = "Datum in čas izdaje računa";
			label19.AutoSize = true;
			label19.Location = new Point(354, 59);
			label19.Name = "label19";
			label19.Size = new Size(71, 13);
			label19.TabIndex = 32;
			label19.Text = "(0-9, a-z, A-Z)";
			label1.AutoSize = true;
			label1.Location = new Point(4, 14);
			label1.Name = "label1";
			label1.Size = new Size(166, 13);
			label1.TabIndex = 16;
			label1.Text = "Računa iz vezane knjige računov";
			txtRacSpremembBook.Location = new Point(187, 56);
			txtRacSpremembBook.MaxLength = 20;
			txtRacSpremembBook.Name = "txtRacSpremembBook";
			txtRacSpremembBook.Size = new Size(161, 20);
			txtRacSpremembBook.TabIndex = 2;
			chkKnjigaRac.AutoSize = true;
			chkKnjigaRac.BackColor = SystemColors.ControlLightLight;
			chkKnjigaRac.Location = new Point(187, 14);
			chkKnjigaRac.Name = "chkKnjigaRac";
			chkKnjigaRac.Size = new Size(61, 17);
			chkKnjigaRac.TabIndex = 0;
			chkKnjigaRac.TabStop = false;
			chkKnjigaRac.Text = "DA/NE";
			chkKnjigaRac.UseVisualStyleBackColor = false;
			chkKnjigaRac.CheckedChanged += new EventHandler(chkKnjigaRac_CheckedChanged);
			label22.AutoSize = true;
			label22.Location = new Point(354, 83);
			label22.Name = "label22";
			label22.Size = new Size(71, 13);
			label22.TabIndex = 31;
			label22.Text = "(0-9, a-z, A-Z)";
			dateDatumSpremBookRacuna.AllowDrop = true;
			dateDatumSpremBookRacuna.CalendarMonthBackground = SystemColors.Info;
			dateDatumSpremBookRacuna.CalendarTrailingForeColor = SystemColors.Info;
			dateDatumSpremBookRacuna.CustomFormat = "dd.MM.yyyy";
			dateDatumSpremBookRacuna.Format = DateTimePickerFormat.Custom;
			dateDatumSpremBookRacuna.Location = new Point(187, 31);
			dateDatumSpremBookRacuna.Name = "dateDatumSpremBookRacuna";
			dateDatumSpremBookRacuna.Size = new Size(136, 20);
			dateDatumSpremBookRacuna.TabIndex = 1;
			label25.AutoSize = true;
			label25.Location = new Point(354, 105);
			label25.Name = "label25";
			label25.Size = new Size(71, 13);
			label25.TabIndex = 30;
			label25.Text = "(0-9, a-z, A-Z)";
			txtSerStevilBook.BackColor = SystemColors.Window;
			txtSerStevilBook.Location = new Point(187, 102);
			txtSerStevilBook.MaxLength = 12;
			txtSerStevilBook.Name = "txtSerStevilBook";
			txtSerStevilBook.Size = new Size(136, 20);
			txtSerStevilBook.TabIndex = 4;
			txtStevSetSpremebBook.BackColor = SystemColors.ControlLightLight;
			txtStevSetSpremebBook.Location = new Point(187, 79);
			txtStevSetSpremebBook.MaxLength = 2;
			txtStevSetSpremebBook.Name = "txtStevSetSpremebBook";
			txtStevSetSpremebBook.Size = new Size(61, 20);
			txtStevSetSpremebBook.TabIndex = 3;
			label49.AutoSize = true;
			label49.Location = new Point(4, 59);
			label49.Name = "label49";
			label49.Size = new Size(163, 13);
			label49.TabIndex = 26;
			label49.Text = "Številka računa iz vezane knjige ";
			label28.AutoSize = true;
			label28.Location = new Point(4, 82);
			label28.Name = "label28";
			label28.Size = new Size(186, 13);
			label28.TabIndex = 28;
			label28.Text = "Številka seta računa iz vezane knjige ";
			btnNoviRacun.Location = new Point(698, 470);
			btnNoviRacun.Name = "btnNoviRacun";
			btnNoviRacun.Size = new Size(79, 23);
			btnNoviRacun.TabIndex = 85;
			btnNoviRacun.Text = "Nov račun";
			btnNoviRacun.UseVisualStyleBackColor = true;
			btnNoviRacun.Click += new EventHandler(btnNoviRacun_Click);
			timer1.Enabled = true;
			timer1.Interval = 60000;
			timer1.Tick += new EventHandler(timer1_Tick);
			label38.AutoSize = true;
			label38.Location = new Point(276, 18);
			label38.Name = "label38";
			label38.Size = new Size(137, 13);
			label38.TabIndex = 63;
			label38.Text = "(račun Izdan v tujem imenu)";
			label37.AutoSize = true;
			label37.Location = new Point(3, 18);
			label37.Name = "label37";
			label37.Size = new Size(158, 13);
			label37.TabIndex = 64;
			label37.Text = "Davčna številka davčnega zav.";
			textPdvIznos.Location = new Point(342, 86);
			textPdvIznos.MaxLength = 14;
			textPdvIznos.Name = "textPdvIznos";
			textPdvIznos.Size = new Size(82, 20);
			textPdvIznos.TabIndex = 7;
			textPdvIznos.Text = "0,00";
			textPdvIznos.KeyPress += new KeyPressEventHandler(textPdvIznos_KeyPress);
			textPdvOsno.Location = new Point(177, 86);
			textPdvOsno.MaxLength = 14;
			textPdvOsno.Name = "textPdvOsno";
			textPdvOsno.Size = new Size(92, 20);
			textPdvOsno.TabIndex = 6;
			textPdvOsno.Text = "0,00";
			textPdvOsno.KeyPress += new KeyPressEventHandler(textPdvOsno_KeyPress);
			textPdvPost.Location = new Point(58, 86);
			textPdvPost.MaxLength = 5;
			textPdvPost.Name = "textPdvPost";
			textPdvPost.Size = new Size(50, 20);
			textPdvPost.TabIndex = 5;
			textPdvPost.Text = "0,00";
			textPdvPost.KeyPress += new KeyPressEventHandler(textPdvPost_KeyPress);
			label12.AutoSize = true;
			label12.Location = new Point(296, 42);
			label12.Name = "label12";
			label12.Size = new Size(43, 13);
			label12.TabIndex = 24;
			label12.Text = "Znesek";
			label13.AutoSize = true;
			label13.Location = new Point(6, 89);
			label13.Name = "label13";
			label13.Size = new Size(47, 13);
			label13.TabIndex = 23;
			label13.Text = "DDV [%]";
			label9.AutoSize = true;
			label9.Location = new Point(133, 42);
			label9.Name = "label9";
			label9.Size = new Size(44, 13);
			label9.TabIndex = 25;
			label9.Text = "Osnova";
			txtSelerTaxNum.Location = new Point(177, 15);
			txtSelerTaxNum.MaxLength = 8;
			txtSelerTaxNum.Name = "txtSelerTaxNum";
			txtSelerTaxNum.Size = new Size(92, 20);
			txtSelerTaxNum.TabIndex = 0;
			label39.AutoSize = true;
			label39.Location = new Point(7, 66);
			label39.Name = "label39";
			label39.Size = new Size(104, 13);
			label39.TabIndex = 65;
			label39.Text = "DDV        [ 22.00 % ]";
			label40.AutoSize = true;
			label40.Location = new Point(7, 42);
			label40.Name = "label40";
			label40.Size = new Size(104, 13);
			label40.TabIndex = 66;
			label40.Text = "DDV        [   9,50 % ]";
			txtDdvOsn22.Location = new Point(177, 63);
			txtDdvOsn22.MaxLength = 14;
			txtDdvOsn22.Name = "txtDdvOsn22";
			txtDdvOsn22.Size = new Size(92, 20);
			txtDdvOsn22.TabIndex = 3;
			txtDdvOsn22.Text = "0,00";
			txtDdvOsn95.Location = new Point(177, 39);
			txtDdvOsn95.MaxLength = 14;
			txtDdvOsn95.Name = "txtDdvOsn95";
			txtDdvOsn95.Size = new Size(92, 20);
			txtDdvOsn95.TabIndex = 1;
			txtDdvOsn95.Text = "0,00";
			txtDdvIzn22.Location = new Point(342, 63);
			txtDdvIzn22.MaxLength = 14;
			txtDdvIzn22.Name = "txtDdvIzn22";
			txtDdvIzn22.Size = new Size(82, 20);
			txtDdvIzn22.TabIndex = 4;
			txtDdvIzn22.Text = "0,00";
			txtDdvIzn95.Location = new Point(342, 40);
			txtDdvIzn95.MaxLength = 14;
			txtDdvIzn95.Name = "txtDdvIzn95";
			txtDdvIzn95.Size = new Size(82, 20);
			txtDdvIzn95.TabIndex = 2;
			txtDdvIzn95.Text = "0,00";
			txtPauIzn.Location = new Point(342, 129);
			txtPauIzn.MaxLength = 14;
			txtPauIzn.Name = "txtPauIzn";
			txtPauIzn.Size = new Size(82, 20);
			txtPauIzn.TabIndex = 10;
			txtPauIzn.Text = "0,00";
			txtPauOsn.Location = new Point(177, 129);
			txtPauOsn.MaxLength = 14;
			txtPauOsn.Name = "txtPauOsn";
			txtPauOsn.Size = new Size(92, 20);
			txtPauOsn.TabIndex = 9;
			txtPauOsn.Text = "0,00";
			txtPauPost.Location = new Point(58, 129);
			txtPauPost.MaxLength = 5;
			txtPauPost.Name = "txtPauPost";
			txtPauPost.Size = new Size(50, 20);
			txtPauPost.TabIndex = 8;
			txtPauPost.Text = "0,00";
			label45.AutoSize = true;
			label45.Location = new Point(296, 132);
			label45.Name = "label45";
			label45.Size = new Size(43, 13);
			label45.TabIndex = 71;
			label45.Text = "Znesek";
			label44.AutoSize = true;
			label44.Location = new Point(6, 132);
			label44.Name = "label44";
			label44.Size = new Size(47, 13);
			label44.TabIndex = 70;
			label44.Text = "DDV [%]";
			label43.AutoSize = true;
			label43.Location = new Point(133, 132);
			label43.Name = "label43";
			label43.Size = new Size(44, 13);
			label43.TabIndex = 72;
			label43.Text = "Osnova";
			label50.AutoSize = true;
			label50.Location = new Point(5, 115);
			label50.Name = "label50";
			label50.Size = new Size(110, 13);
			label50.TabIndex = 33;
			label50.Text = "Pavšalno nadomestilo";
			checkNakadnoDost.AutoSize = true;
			checkNakadnoDost.Location = new Point(435, 474);
			checkNakadnoDost.Name = "checkNakadnoDost";
			checkNakadnoDost.Size = new Size(229, 17);
			checkNakadnoDost.TabIndex = 74;
			checkNakadnoDost.Text = "Oznaka naknadnega posredovanja računa";
			checkNakadnoDost.UseVisualStyleBackColor = true;
			label29.AutoSize = true;
			label29.Location = new Point(482, 282);
			label29.Name = "label29";
			label29.Size = new Size(154, 13);
			label29.TabIndex = 75;
			label29.Text = "Ostalo v zvezi  izdanih računov";
			textSpecNamjena.Location = new Point(637, 279);
			textSpecNamjena.MaxLength = 1000;
			textSpecNamjena.Name = "textSpecNamjena";
			textSpecNamjena.Size = new Size(269, 20);
			textSpecNamjena.TabIndex = 73;
			groupBox1.Controls.Add(txtDobavPosebUred);
			groupBox1.Controls.Add(txtNeondavDobav);
			groupBox1.Controls.Add(txtDobavPo76ClZak);
			groupBox1.Controls.Add(txtOprostDobav);
			groupBox1.Controls.Add(txtOstDavekDejat);
			groupBox1.Controls.Add(label50);
			groupBox1.Controls.Add(label43);
			groupBox1.Controls.Add(label44);
			groupBox1.Controls.Add(label45);
			groupBox1.Controls.Add(txtPauPost);
			groupBox1.Controls.Add(txtPauOsn);
			groupBox1.Controls.Add(txtPauIzn);
			groupBox1.Controls.Add(txtDdvIzn95);
			groupBox1.Controls.Add(txtDdvIzn22);
			groupBox1.Controls.Add(txtDdvOsn95);
			groupBox1.Controls.Add(txtDdvOsn22);
			groupBox1.Controls.Add(label40);
			groupBox1.Controls.Add(label39);
			groupBox1.Controls.Add(txtSelerTaxNum);
			groupBox1.Controls.Add(label9);
			groupBox1.Controls.Add(label13);
			groupBox1.Controls.Add(label12);
			groupBox1.Controls.Add(textPdvPost);
			groupBox1.Controls.Add(textPdvOsno);
			groupBox1.Controls.Add(textPdvIznos);
			groupBox1.Controls.Add(label37);
			groupBox1.Controls.Add(label38);
			groupBox1.Location = new Point(476, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(430, 267);
			groupBox1.TabIndex = 43;
			groupBox1.TabStop = false;
			groupBox1.Text = "DDV";
			txtDobavPosebUred.Location = new Point(283, 243);
			txtDobavPosebUred.MaxLength = 14;
			txtDobavPosebUred.Name = "txtDobavPosebUred";
			txtDobavPosebUred.Size = new Size(92, 20);
			txtDobavPosebUred.TabIndex = 15;
			txtNeondavDobav.Location = new Point(283, 221);
			txtNeondavDobav.MaxLength = 14;
			txtNeondavDobav.Name = "txtNeondavDobav";
			txtNeondavDobav.Size = new Size(92, 20);
			txtNeondavDobav.TabIndex = 14;
			txtDobavPo76ClZak.Location = new Point(282, 198);
			txtDobavPo76ClZak.MaxLength = 14;
			txtDobavPo76ClZak.Name = "txtDobavPo76ClZak";
			txtDobavPo76ClZak.Size = new Size(92, 20);
			txtDobavPo76ClZak.TabIndex = 13;
			txtOprostDobav.Location = new Point(282, 176);
			txtOprostDobav.MaxLength = 14;
			txtOprostDobav.Name = "txtOprostDobav";
			txtOprostDobav.Size = new Size(92, 20);
			txtOprostDobav.TabIndex = 12;
			txtOstDavekDejat.Location = new Point(282, 154);
			txtOstDavekDejat.MaxLength = 14;
			txtOstDavekDejat.Name = "txtOstDavekDejat";
			txtOstDavekDejat.Size = new Size(92, 20);
			txtOstDavekDejat.TabIndex = 11;
			txtBase10.BackColor = SystemColors.Info;
			txtBase10.Location = new Point(473, 303);
			txtBase10.Name = "txtBase10";
			txtBase10.ReadOnly = true;
			txtBase10.Size = new Size(433, 20);
			txtBase10.TabIndex = 94;
			txtBase10.TextAlign = HorizontalAlignment.Center;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(913, 501);
			Controls.Add(txtBase10);
			Controls.Add(btnNoviRacun);
			Controls.Add(groupBox4);
			Controls.Add(groupBox3);
			Controls.Add(label48);
			Controls.Add(label47);
			Controls.Add(textSpecNamjena);
			Controls.Add(label46);
			Controls.Add(label29);
			Controls.Add(label42);
			Controls.Add(checkNakadnoDost);
			Controls.Add(label41);
			Controls.Add(groupBox1);
			Controls.Add(button3);
			Controls.Add(label26);
			Controls.Add(button1);
			Controls.Add(groupBox2);
			Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PU_RACUN";
			Text = "Ročno potrjevanje računov";
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
