/*
 * Edits this program's per-user settings in a Windows Forms dialog and stores them under one
 * subkey of HKEY_CURRENT_USER, plus a value in the current user's Run key for starting at logon.
 * On load, values are read from the registry and from the shared static RegistrySettings into the
 * controls, and the certificate name and owner ID are checked at once so the status labels reflect
 * the stored data. Each group of controls has its own save button that validates its inputs,
 * updates RegistrySettings in memory and then writes the matching registry values, so groups are
 * saved independently of one another. The certificate group also requires the ID read from the
 * named certificate to match the typed ID, and unless the target link has "test" after its first
 * character, an external lookup of that ID must succeed before encoded values are written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FUSSoap
{
    public class PU_CONFIG : Form
    {
        private IContainer components;
        private GroupBox groupBoxCertifikati;
        private Label labelPersCertDescrip;
        private Label labelPersonMsg;
        private Label labelOibMsg;
        private TextBox textPersonalCert;
        private Label labelOibDescrip;
        private Label labelPrivateKeyDescrip;
        private TextBox textOibCert;
        private TextBox textPrivateKeyCert;
        private Label labelPrivateKeyMsg;
        private Button buttonVerify;
        private Button button1;
        private Label label1;
        private GroupBox groupGroupNaciRada;
        private CheckBox checkAutoStart;
        private GroupBox groupManjaOpterecenja;
        private Label label2;
        private CheckBox disableTimeOut;
        private TextBox textBox1;
        private Button button2;
        private GroupBox groupBox1;
        private DateTimePicker dateTimeBegin;
        private TextBox textBox2;
        private Label label3;
        private GroupBox groupBox2;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox textBoxPwdRacun;
        private TextBox textBoxPwdPoslovni;
        private TextBox textBoxPwdConfig;
        private Button buttonSpremiOnLine;
        private Button buttonSpremiRacun;
        private Button buttonSPremiProstor;
        private Button buttonSpremiConf;
        private Button buttonSpremiManjeOpt;

        /// <summary>
        /// Copied once when the form is constructed, so later changes to
        /// RegistrySettings.Targetlink are not seen by this form.
        /// </summary>
        private string sProd = RegistrySettings.Targetlink;

        public PU_CONFIG()
        {
            InitializeComponent();
            // The Load handler is attached after InitializeComponent, so every control it fills
            // already exists when it runs.
            this.Load += new EventHandler(this.PU_CONFIG_Load);
        }

        private void PU_CONFIG_Load(object sender, EventArgs e)
        {
            // Setting Checked to true fires checkAutoStart_CheckedChanged, which rewrites the Run
            // value with the current executable path; a false result matches the box's unchecked
            // initial state and fires nothing.
            checkAutoStart.Checked = RegisterIsChecked("FUSSoap");

            // Runs before the certificate fields are filled; it only touches the timeout,
            // auto-poll and mode controls.
            GetRegParams();

            textPersonalCert.Text = RegistrySettings.PrivateCertName;
            textOibCert.Text = RegistrySettings.OwnerTaxId;
            textPrivateKeyCert.Text = RegistrySettings.PrivateKey;
            // Besides setting the OK/error labels, this copies the boxes back into
            // RegistrySettings; its return value is ignored here.
            VerifyRegParams();

            textBoxPwdConfig.Text = RegistrySettings.PwdConfig;
            textBoxPwdPoslovni.Text = RegistrySettings.PwdPoslovni;
            textBoxPwdRacun.Text = RegistrySettings.PwdRacun;

            dateTimeBegin.Value = RegistrySettings.dStartOnLine;
        }
        /// <summary>
        /// Backspace (code 8) and '.' always pass, and other characters pass only when
        /// AppUtilities.ChecOib accepts them given the current text; Handled = true drops the
        /// keystroke. tmpMsg is cleared first so the label shows only what this keystroke's check
        /// left behind. The box's MaxLength of 8 caps typed input.
        /// </summary>
        private void textOibCert_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppState.tmpMsg = "";
            if (e.KeyChar == 8 || e.KeyChar == '.') //backspace i tocka
            {
                e.Handled = false;
            }
            else if (AppUtilities.ChecOib(e.KeyChar, textOibCert.Text))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
            labelOibDescrip.Text = AppState.tmpMsg;
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it empty, so on first run each GetValue returns
        /// its default. Only the exact string "1" checks a box; a missing or any other value
        /// unchecks it. The defaults "4,00", "7,00" and "60" use a comma decimal like the rest of
        /// the form.
        /// </summary>
        private void GetRegParams()
        {
            string enableNewTask = "";
            string enableMoreCert = "";

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                string disableOut = (string)key.GetValue("disableTimeout", "");
                enableNewTask = (string)key.GetValue("enableNewTask", "");
                enableMoreCert = (string)key.GetValue("enableMoreCert", "");
                if (disableOut == "1")
                {
                    disableTimeOut.Checked = true;
                }
                else
                {
                    disableTimeOut.Checked = false;
                }
                if (enableNewTask == "1")
                {
                    checkEnableNewTask.Checked = true;
                }
                else
                {
                    checkEnableNewTask.Checked = false;
                }
                if (enableMoreCert=="1")
                {
                    checkBoxMoreCert.Checked = true;
                }
                else
                {
                    checkBoxMoreCert.Checked = false;
                }
                textTimeOut.Text = (string)key.GetValue("VrijemeTimeout", "4,00");
                txtTimeOutRW.Text = (string)key.GetValue("VrijemeTimeoutRW", "7,00");
                textBoxAutoUpit.Text = (string)key.GetValue("AutomatskiUpit", "60");
                key.Close();
            }
        }

        /// <summary>
        /// The button is disabled while this runs and re-enabled on every path. If verification
        /// passes but the lookup fails outside test, a message is shown, the ID is cleared and
        /// nothing is written. If verification passes otherwise, the plain values stay in
        /// RegistrySettings and each is encoded by StrToHex then EncodeTo before being written. If
        /// verification fails, the in-memory copies and all three registry values are blanked, so a
        /// failed check erases previously stored data.
        /// </summary>
        private void buttonVerify_Click(object sender, EventArgs e)
        {
            buttonVerify.Enabled = false;
            bool verified = VerifyRegParams();
            if (verified)
            {
                if (!VerificirajSihOib())
                {
                    // IndexOf returns -1 when "test" is absent and 0 when the link starts with it;
                    // both are below 1, so only a "test" at index 1 or later skips the rejection.
                    if (sProd.IndexOf("test") < 1)
                    {
                        MessageBox.Show("IDŠT have to be accepted by: Example Vendor d.o.o.");
                        buttonVerify.Enabled = true;
                        textOibCert.Text = "";
                        return;
                    }
                }
            }
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                if (verified)
                {
                    RegistrySettings.PrivateCertName = textPersonalCert.Text;
                    RegistrySettings.OwnerTaxId = textOibCert.Text;
                    RegistrySettings.PrivateKey = textPrivateKeyCert.Text;

                    RegistrySettings.EncodedPrivateCertName = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.PrivateCertName));
                    RegistrySettings.Encodedoib = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.OwnerTaxId));
                    RegistrySettings.EncodedPrivateKey = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.PrivateKey));
                }
                else
                {
                    RegistrySettings.EncodedPrivateCertName = "";
                    RegistrySettings.Encodedoib = "";
                    RegistrySettings.EncodedPrivateKey = "";

                    RegistrySettings.PrivateCertName = "";
                    RegistrySettings.OwnerTaxId = "";
                    RegistrySettings.PrivateKey = "";
                }
                // These value names are what any reader of the key must use; "Passed" holds the
                // encoded private key field.
                key.SetValue("PrivateCerName", RegistrySettings.EncodedPrivateCertName);
                key.SetValue("Oib", RegistrySettings.Encodedoib);
                key.SetValue("Passed", RegistrySettings.EncodedPrivateKey);
                key.Close();
            }
            else
            {
                RegistrySettings.EncodedPrivateCertName = "";
                RegistrySettings.Encodedoib = "";
                RegistrySettings.EncodedPrivateKey = "";
                               
                RegistrySettings.PrivateCertName = "";
                RegistrySettings.OwnerTaxId = "";
                RegistrySettings.PrivateKey = "";
                MessageBox.Show(@"Error - problem sa Registry parametrima ??");
            }
            this.buttonVerify.Enabled = true;
        }

        /// <summary>
        /// The name and ID are copied from the boxes into RegistrySettings first, so they change
        /// even when the check fails. The ID taken from the certificate must be 8 characters for
        /// the certificate label to show OK, and must also equal the typed ID for the ID label;
        /// e.g. an 8-character certificate ID with a different typed ID gives certificate OK, ID
        /// error, and false. The extracted ID stays in AppState.oibIzCert for other code.
        /// </summary>
        private bool VerifyRegParams()
        {
            RegistrySettings.PrivateCertName = textPersonalCert.Text;
            RegistrySettings.OwnerTaxId = textOibCert.Text;
            bool verified = true;
            AppState.oibIzCert = Fiscal.FiscalHelpers.DohvatiOibIzCertifikata(RegistrySettings.PrivateCertName);
            if (AppState.oibIzCert.Length == 8)
            {
                labelPersonMsg.ForeColor = Color.Green;
                labelPersonMsg.Text = "OK";
            }
            else
            {
                labelPersonMsg.ForeColor = Color.Red;
                labelPersonMsg.Text = "error";
                verified = false;
            }

            if (AppState.oibIzCert.Length == 8 && AppState.oibIzCert == RegistrySettings.OwnerTaxId)
            {
                labelOibMsg.ForeColor = Color.Green;
                labelOibMsg.Text = "OK";
            }
            else
            {
                labelOibMsg.ForeColor = Color.Red;
                labelOibMsg.Text = "error";
                verified = false;
            }
            return verified;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            AppUtilities.StartOSK();
        }

        private void checkAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            if (checkAutoStart.Checked)
            {
                RegisterInStartup(true, "FUSSoap");
            }
            else
            {
                RegisterInStartup(false, "FUSSoap");
            }
        }

        /// <summary>
        /// Opens the Run key writable; true stores the full path of the running executable under
        /// the name, false deletes that value.
        /// </summary>
        private void RegisterInStartup(bool isChecked, string sAppName)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            if (isChecked)
            {
                rk.SetValue(sAppName, Application.ExecutablePath);
            }
            else
            {
                rk.DeleteValue(sAppName);
            }
            rk.Close();
        }
        /// <summary>
        /// True only when the Run key exists and holds a non-empty value under the name; a missing
        /// key or value gives false.
        /// </summary>
        private bool RegisterIsChecked(string sAppName)
        {
            bool rez = true;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\");
            if (rk != null)
            {
                string program = (string)rk.GetValue(sAppName, "");
                if (program.Length == 0)
                {
                    rez = false;
                }
                rk.Close();
            }
            else
            {
                rez = false;
            }
            return rez;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Connect timeout must lie in 2..30 and read/write timeout in 2..100, both inclusive, or
        /// the text is replaced by "4,00" or "7,00"; e.g. "1,50" parses to 1.5, fails the range and
        /// is saved as "4,00".
        /// </summary>
        private void buttonSpremiManjeOpt_Click(object sender, EventArgs e)
        {
            decimal decimalVrj;
            string sVrijemeTimeout = textTimeOut.Text;
            string sVrijemeTimeoutRW = txtTimeOutRW.Text;
            string sAutoUpit = textBoxAutoUpit.Text;
            string tmpMsg = "";
            double pr;
            pr = AppUtilities.TryConvertToDouble(sVrijemeTimeout, out tmpMsg);
            if (pr < 2 || pr > 30)
            {
                sVrijemeTimeout = "4,00";
            }

            // The RoundDec result is written back to the box, so the box shows the same text that
            // is saved.
            decimalVrj = AppUtilities.RoundDec(sVrijemeTimeout, 2);
            sVrijemeTimeout = decimalVrj.ToString();
            textTimeOut.Text = sVrijemeTimeout;

            // Stored scaled by 1000 and truncated to int: 4,00 gives 4000 and 12,35 gives 12350.
            RegistrySettings.iTimeOut = (int)(decimalVrj * 1000);

            pr = AppUtilities.TryConvertToDouble(sVrijemeTimeoutRW, out tmpMsg);
            if (pr < 2 || pr > 100)
            {
                sVrijemeTimeoutRW = "7,00";
            }

            decimalVrj = AppUtilities.RoundDec(sVrijemeTimeoutRW, 2);
            sVrijemeTimeoutRW = decimalVrj.ToString();
            txtTimeOutRW.Text = sVrijemeTimeoutRW;

            RegistrySettings.iTimeOutRW = (int)(decimalVrj * 1000);

            // Auto-poll must lie in 10..60 or becomes "60", giving iAutoUpit 60000. The box is
            // read-only, so the value is normally the one loaded. The registry keeps the unscaled
            // string.
            pr = AppUtilities.TryConvertToDouble(sAutoUpit, out tmpMsg);
            if (pr < 10 || pr > 60)
            {
                sAutoUpit = "60";
            }
            RegistrySettings.iAutoUpit = Convert.ToInt32(sAutoUpit)*1000;

            // Flags are stored as "1" or "0" strings, matching what GetRegParams tests when
            // reading them back.
            if(disableTimeOut.Checked == true)
            {
                RegistrySettings.disableTimeOut = "1";
            }
            else
            {
                RegistrySettings.disableTimeOut = "0";
            }

            if(checkEnableNewTask.Checked == true)
            {
                RegistrySettings.enableNewTask = "1";
            }
            else
            {
                RegistrySettings.enableNewTask = "0";
            }
            if(checkBoxMoreCert.Checked == true)
            {
                RegistrySettings.enableMoreCert = "1";
            }
            else
            {
                RegistrySettings.enableMoreCert = "0";
            }

            // The in-memory settings above are already updated even if the key cannot be opened,
            // and this path shows no message, unlike the other save buttons.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                key.SetValue("VrijemeTimeoutRW", sVrijemeTimeoutRW);
                key.SetValue("VrijemeTimeout", sVrijemeTimeout);
                key.SetValue("AutomatskiUpit", sAutoUpit);
                key.SetValue("disableTimeout", RegistrySettings.disableTimeOut);
                key.SetValue("enableNewTask", RegistrySettings.enableNewTask);
                key.SetValue("enableMoreCert", RegistrySettings.enableMoreCert);
                key.Close();
            }
        }

        /// <summary>
        /// Each password box saves on its own: the plain text goes to RegistrySettings, and its
        /// StrToHex-then-EncodeTo form goes under its own value name. If the key cannot be opened,
        /// both copies are cleared and an error is shown.
        /// </summary>
        private void buttonSpremiConf_Click(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                RegistrySettings.PwdConfig = this.textBoxPwdConfig.Text;
                RegistrySettings.EncodedPwdConfig = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.PwdConfig));
                key.SetValue("PwdConfig", RegistrySettings.EncodedPwdConfig );
                key.Close();
            }
            else
            {
                RegistrySettings.EncodedPwdConfig = "";
                RegistrySettings.PwdConfig = "";
                MessageBox.Show(@"Error - problem sa Registry parametrima ??");
            }
        }

        /// <summary>
        /// Same pattern as the settings password, for the PwdPoslovni value.
        /// </summary>
        private void buttonSPremiProstor_Click(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                RegistrySettings.PwdPoslovni = this.textBoxPwdPoslovni.Text;
                RegistrySettings.EncodedPwdPoslovni = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.PwdPoslovni));
                key.SetValue("PwdPoslovni", RegistrySettings.EncodedPwdPoslovni);
                key.Close();
            }
            else
            {
                RegistrySettings.EncodedPwdPoslovni = "";
                RegistrySettings.PwdPoslovni = "";
                MessageBox.Show(@"Error - problem sa Registry parametrima ??");
            }
        }

        /// <summary>
        /// Same pattern as the settings password, for the PwdRacun value.
        /// </summary>
        private void buttonSpremiRacun_Click(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                RegistrySettings.PwdRacun = this.textBoxPwdRacun.Text;
                RegistrySettings.EncodedPwdRacun = AppUtilities.EncodeTo(AppUtilities.StrToHex(RegistrySettings.PwdRacun));
                key.SetValue("PwdRacun", RegistrySettings.EncodedPwdRacun);
                key.Close();
            }
            else
            {
                RegistrySettings.EncodedPwdRacun = "";
                RegistrySettings.PwdRacun = "";
                MessageBox.Show(@"Error - problem sa Registry parametrima ??");
            }
        }
        /// <summary>
        /// The in-memory date is set before the registry write, so it holds for this session even
        /// if the key cannot be opened. The stored string is the picker's Text in its custom
        /// format: day.month.year, a literal T, then hours:minutes:seconds.
        /// </summary>
        private void buttonSpremiOnLine_Click(object sender, EventArgs e)
        {
            RegistrySettings.dStartOnLine = this.dateTimeBegin.Value;
            RegistrySettings.sStartOnLine = dateTimeBegin.Text;

            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (key != null)
            {
                
                key.SetValue("sStartOnLine", RegistrySettings.sStartOnLine);
                key.Close();
            }
            else
            {
                MessageBox.Show(@"Error - problem sa Registry parametrima ??");
            }
        }

        /// <summary>
        /// CheckOibVerify fills the table built by CreateTableLc for the typed ID. Only the first
        /// row is used, with its Firma and Note trimmed into RegistrySettings. The method returns
        /// true only when the check reports success and at least one row exists; the error text is
        /// discarded.
        /// </summary>
        private bool VerificirajSihOib()
        {
            string error;
            string AuthId;

            DataTable dT = new DataTable();

            AuthId = textOibCert.Text;
            dT = AppUtilities.CreateTableLc();
            bool rez = false;
            if( AppUtilities.CheckOibVerify(AuthId, dT, out error))
            {

                foreach (DataRow dr in dT.Rows)
                {
                    RegistrySettings.verifyFirma = dr["Firma"].ToString().Trim();
                    RegistrySettings.verifyCommand = dr["Note"].ToString().Trim();
                    rez = true;
                    break;
                }
            }
            return rez;
        }
        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private TextBox textTimeOut;
        private CheckBox checkEnableNewTask;
        private TextBox textBoxAutoUpit;
        private Label label7;
        private CheckBox checkBoxMoreCert;
        private Label label8,label9,label10;
        private TextBox txtTimeOutRW;
        /// <summary>
        /// Builds the controls and wires each button's Click, the ID box's KeyPress and the
        /// autostart box's CheckedChanged; Load is added by the constructor afterwards. The timeout
        /// boxes allow 5 characters, which fits "30,00". The private key box is hidden and
        /// disabled, yet the load and verify handlers still read and write its text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FUSSoap.PU_CONFIG));
            this.groupBoxCertifikati = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.buttonVerify = new Button();
            this.labelOibDescrip = new Label();
            this.labelPrivateKeyDescrip = new Label();
            this.textOibCert = new TextBox();
            this.textPrivateKeyCert = new TextBox();
            this.textPersonalCert = new TextBox();
            this.labelOibMsg = new Label();
            this.labelPrivateKeyMsg = new Label();
            this.labelPersonMsg = new Label();
            this.labelPersCertDescrip = new Label();
            this.button1 = new Button();
            this.groupGroupNaciRada = new GroupBox();
            this.checkBoxMoreCert = new CheckBox();
            this.checkEnableNewTask = new CheckBox();
            this.checkAutoStart = new CheckBox();
            this.groupManjaOpterecenja = new GroupBox();
            this.label8 = new Label();
            this.textBoxAutoUpit = new TextBox();
            this.label7 = new Label();
            this.textTimeOut = new TextBox();
            this.buttonSpremiManjeOpt = new Button();
            this.textBox1 = new TextBox();
            this.disableTimeOut = new CheckBox();
            this.button2 = new Button();
            this.groupBox1 = new GroupBox();
            this.buttonSpremiOnLine = new Button();
            this.label3 = new Label();
            this.dateTimeBegin = new DateTimePicker();
            this.textBox2 = new TextBox();
            this.groupBox2 = new GroupBox();
            this.textBoxPwdRacun = new TextBox();
            this.buttonSpremiRacun = new Button();
            this.buttonSPremiProstor = new Button();
            this.buttonSpremiConf = new Button();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.textBoxPwdPoslovni = new TextBox();
            this.textBoxPwdConfig = new TextBox();
            this.label9 = new Label();
            this.txtTimeOutRW = new TextBox();
            this.label10 = new Label();
            this.groupBoxCertifikati.SuspendLayout();
            this.groupGroupNaciRada.SuspendLayout();
            this.groupManjaOpterecenja.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCertifikati
            // 
            this.groupBoxCertifikati.BackColor = SystemColors.Info;
            this.groupBoxCertifikati.Controls.Add(this.label2);
            this.groupBoxCertifikati.Controls.Add(this.label1);
            this.groupBoxCertifikati.Controls.Add(this.buttonVerify);
            this.groupBoxCertifikati.Controls.Add(this.labelOibDescrip);
            this.groupBoxCertifikati.Controls.Add(this.labelPrivateKeyDescrip);
            this.groupBoxCertifikati.Controls.Add(this.textOibCert);
            this.groupBoxCertifikati.Controls.Add(this.textPrivateKeyCert);
            this.groupBoxCertifikati.Controls.Add(this.textPersonalCert);
            this.groupBoxCertifikati.Controls.Add(this.labelOibMsg);
            this.groupBoxCertifikati.Controls.Add(this.labelPrivateKeyMsg);
            this.groupBoxCertifikati.Controls.Add(this.labelPersonMsg);
            this.groupBoxCertifikati.Controls.Add(this.labelPersCertDescrip);
            this.groupBoxCertifikati.Location = new Point(2, 1);
            this.groupBoxCertifikati.Name = "groupBoxCertifikati";
            this.groupBoxCertifikati.Size = new Size(628, 113);
            this.groupBoxCertifikati.TabIndex = 0;
            this.groupBoxCertifikati.TabStop = false;
            this.groupBoxCertifikati.Text = "Verifikacija osebnih podatkov lastnika certifikata";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Navy;
            this.label2.Location = new Point(179, 86);
            this.label2.Name = "label2";
            this.label2.Size = new Size(320, 13);
            this.label2.TabIndex = 206;
            this.label2.Text = "za aktivacijo komunikacije modula z FURS je potrebna verifikacija ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(244, 56);
            this.label1.Name = "label1";
            this.label1.Size = new Size(172, 13);
            this.label1.TabIndex = 205;
            this.label1.Text = "Davčna številka lastnika certifikata";
            this.buttonVerify.Location = new Point(60, 80);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new Size(109, 23);
            this.buttonVerify.TabIndex = 203;
            this.buttonVerify.Text = "Preveri in shrani";
            this.buttonVerify.UseVisualStyleBackColor = true;
            this.buttonVerify.Click += new EventHandler(this.buttonVerify_Click);
            // 
            // labelOibDescrip
            // 
            this.labelOibDescrip.AutoSize = true;
            this.labelOibDescrip.Location = new Point(273, 56);
            this.labelOibDescrip.Name = "labelOibDescrip";
            this.labelOibDescrip.Size = new Size(10, 13);
            this.labelOibDescrip.TabIndex = 202;
            this.labelOibDescrip.Text = ".";
            // 
            // labelPrivateKeyDescrip
            // 
            this.labelPrivateKeyDescrip.AutoSize = true;
            this.labelPrivateKeyDescrip.Location = new Point(443, 11);
            this.labelPrivateKeyDescrip.Name = "labelPrivateKeyDescrip";
            this.labelPrivateKeyDescrip.Size = new Size(71, 13);
            this.labelPrivateKeyDescrip.TabIndex = 201;
            this.labelPrivateKeyDescrip.Text = "Privatan ključ";
            this.labelPrivateKeyDescrip.Visible = false;
            // 
            // textOibCert
            // 
            this.textOibCert.Location = new Point(60, 53);
            this.textOibCert.MaxLength = 8;
            this.textOibCert.Name = "textOibCert";
            this.textOibCert.Size = new Size(178, 20);
            this.textOibCert.TabIndex = 2;
            this.textOibCert.KeyPress += new KeyPressEventHandler(this.textOibCert_KeyPress);
            // 
            // textPrivateKeyCert
            // 
            this.textPrivateKeyCert.Enabled = false;
            this.textPrivateKeyCert.Location = new Point(574, 8);
            this.textPrivateKeyCert.MaxLength = 128;
            this.textPrivateKeyCert.Name = "textPrivateKeyCert";
            this.textPrivateKeyCert.PasswordChar = '*';
            this.textPrivateKeyCert.Size = new Size(49, 20);
            this.textPrivateKeyCert.TabIndex = 3;
            this.textPrivateKeyCert.Text = "okNarbanSev";
            this.textPrivateKeyCert.TextAlign = HorizontalAlignment.Center;
            this.textPrivateKeyCert.Visible = false;
            // 
            // textPersonalCert
            // 
            this.textPersonalCert.Location = new Point(60, 29);
            this.textPersonalCert.MaxLength = 128;
            this.textPersonalCert.Name = "textPersonalCert";
            this.textPersonalCert.Size = new Size(178, 20);
            this.textPersonalCert.TabIndex = 1;
            // 
            // labelOibMsg
            // 
            this.labelOibMsg.AutoSize = true;
            this.labelOibMsg.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelOibMsg.Location = new Point(10, 56);
            this.labelOibMsg.Name = "labelOibMsg";
            this.labelOibMsg.Size = new Size(48, 16);
            this.labelOibMsg.TabIndex = 102;
            this.labelOibMsg.Text = "_____";
            this.labelOibMsg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPrivateKeyMsg
            // 
            this.labelPrivateKeyMsg.AutoSize = true;
            this.labelPrivateKeyMsg.Enabled = false;
            this.labelPrivateKeyMsg.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelPrivateKeyMsg.Location = new Point(520, 5);
            this.labelPrivateKeyMsg.Name = "labelPrivateKeyMsg";
            this.labelPrivateKeyMsg.Size = new Size(48, 16);
            this.labelPrivateKeyMsg.TabIndex = 101;
            this.labelPrivateKeyMsg.Text = "_____";
            this.labelPrivateKeyMsg.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPrivateKeyMsg.Visible = false;
            // 
            // labelPersonMsg
            // 
            this.labelPersonMsg.AutoSize = true;
            this.labelPersonMsg.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelPersonMsg.Location = new Point(10, 31);
            this.labelPersonMsg.Name = "labelPersonMsg";
            this.labelPersonMsg.Size = new Size(48, 16);
            this.labelPersonMsg.TabIndex = 100;
            this.labelPersonMsg.Text = "_____";
            this.labelPersonMsg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPersCertDescrip
            // 
            this.labelPersCertDescrip.AutoSize = true;
            this.labelPersCertDescrip.Location = new Point(244, 32);
            this.labelPersCertDescrip.Name = "labelPersCertDescrip";
            this.labelPersCertDescrip.Size = new Size(171, 13);
            this.labelPersCertDescrip.TabIndex = 200;
            this.labelPersCertDescrip.Text = "Certifikat je izdal FURS na zahtevo";
            // 
            // button1
            // 
            this.button1.Location = new Point(555, 299);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 204;
            this.button1.Text = "Izhod ";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // groupGroupNaciRada
            // 
            this.groupGroupNaciRada.Controls.Add(this.checkBoxMoreCert);
            this.groupGroupNaciRada.Controls.Add(this.checkEnableNewTask);
            this.groupGroupNaciRada.Controls.Add(this.checkAutoStart);
            this.groupGroupNaciRada.Location = new Point(392, 123);
            this.groupGroupNaciRada.Name = "groupGroupNaciRada";
            this.groupGroupNaciRada.Size = new Size(238, 77);
            this.groupGroupNaciRada.TabIndex = 1;
            this.groupGroupNaciRada.TabStop = false;
            this.groupGroupNaciRada.Text = "Način dela komunikacijskega modula:";
            // 
            // checkBoxMoreCert
            // 
            this.checkBoxMoreCert.AutoSize = true;
            this.checkBoxMoreCert.Location = new Point(10, 54);
            this.checkBoxMoreCert.Name = "checkBoxMoreCert";
            this.checkBoxMoreCert.Size = new Size(168, 17);
            this.checkBoxMoreCert.TabIndex = 207;
            this.checkBoxMoreCert.Text = "Omogoči delo z več certifikati ";
            this.checkBoxMoreCert.UseVisualStyleBackColor = true;
            // 
            // checkEnableNewTask
            // 
            this.checkEnableNewTask.AutoSize = true;
            this.checkEnableNewTask.Location = new Point(10, 35);
            this.checkEnableNewTask.Name = "checkEnableNewTask";
            this.checkEnableNewTask.Size = new Size(150, 17);
            this.checkEnableNewTask.TabIndex = 213;
            this.checkEnableNewTask.Text = "Zaženi modul kot opravilo ";
            this.checkEnableNewTask.UseVisualStyleBackColor = true;
            // 
            // checkAutoStart
            // 
            this.checkAutoStart.AutoSize = true;
            this.checkAutoStart.Location = new Point(10, 17);
            this.checkAutoStart.Name = "checkAutoStart";
            this.checkAutoStart.Size = new Size(200, 17);
            this.checkAutoStart.TabIndex = 0;
            this.checkAutoStart.Text = "Zaženi modul ob zagonu računalnika";
            this.checkAutoStart.UseVisualStyleBackColor = true;
            this.checkAutoStart.CheckedChanged += new EventHandler(this.checkAutoStart_CheckedChanged);
            // 
            // groupManjaOpterecenja
            // 
            this.groupManjaOpterecenja.Controls.Add(this.label10);
            this.groupManjaOpterecenja.Controls.Add(this.txtTimeOutRW);
            this.groupManjaOpterecenja.Controls.Add(this.label9);
            this.groupManjaOpterecenja.Controls.Add(this.label8);
            this.groupManjaOpterecenja.Controls.Add(this.textBoxAutoUpit);
            this.groupManjaOpterecenja.Controls.Add(this.label7);
            this.groupManjaOpterecenja.Controls.Add(this.textTimeOut);
            this.groupManjaOpterecenja.Controls.Add(this.buttonSpremiManjeOpt);
            this.groupManjaOpterecenja.Controls.Add(this.textBox1);
            this.groupManjaOpterecenja.Controls.Add(this.disableTimeOut);
            this.groupManjaOpterecenja.Location = new Point(2, 122);
            this.groupManjaOpterecenja.Name = "groupManjaOpterecenja";
            this.groupManjaOpterecenja.Size = new Size(384, 120);
            this.groupManjaOpterecenja.TabIndex = 205;
            this.groupManjaOpterecenja.TabStop = false;
            this.groupManjaOpterecenja.Text = "Časovne nastavitve za odgovor strežnika FURS (timeout)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(194, 25);
            this.label8.Name = "label8";
            this.label8.Size = new Size(24, 13);
            this.label8.TabIndex = 212;
            this.label8.Text = "sec";
            // 
            // textBoxAutoUpit
            // 
            this.textBoxAutoUpit.Location = new Point(245, 44);
            this.textBoxAutoUpit.Name = "textBoxAutoUpit";
            this.textBoxAutoUpit.ReadOnly = true;
            this.textBoxAutoUpit.Size = new Size(38, 20);
            this.textBoxAutoUpit.TabIndex = 214;
            this.textBoxAutoUpit.Text = "00";
            this.textBoxAutoUpit.TextAlign = HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 24);
            this.label7.Name = "label7";
            this.label7.Size = new Size(114, 13);
            this.label7.TabIndex = 211;
            this.label7.Text = "Najdaljši čas (connect)";
            // 
            // textTimeOut
            // 
            this.textTimeOut.Location = new Point(136, 22);
            this.textTimeOut.MaxLength = 5;
            this.textTimeOut.Name = "textTimeOut";
            this.textTimeOut.Size = new Size(54, 20);
            this.textTimeOut.TabIndex = 210;
            this.textTimeOut.Text = "0,00";
            this.textTimeOut.TextAlign = HorizontalAlignment.Center;
            // 
            // buttonSpremiManjeOpt
            // 
            this.buttonSpremiManjeOpt.Location = new Point(298, 43);
            this.buttonSpremiManjeOpt.Name = "buttonSpremiManjeOpt";
            this.buttonSpremiManjeOpt.Size = new Size(80, 23);
            this.buttonSpremiManjeOpt.TabIndex = 209;
            this.buttonSpremiManjeOpt.Text = "Shrani";
            this.buttonSpremiManjeOpt.UseVisualStyleBackColor = true;
            this.buttonSpremiManjeOpt.Click += new EventHandler(this.buttonSpremiManjeOpt_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = SystemColors.GradientInactiveCaption;
            this.textBox1.Location = new Point(3, 72);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(375, 49);
            this.textBox1.TabIndex = 15;
            this.textBox1.Text = "Čas za odziv strežnika FURS je 2 – 30 sekund. \r\nPrivzeta vrednost je 4 sekunde. \r" +
                "\nAvtomatična poizvedba za dostop  (EOR) 60 sek ";
            this.textBox1.TextAlign = HorizontalAlignment.Center;
            this.textBox1.WordWrap = false;
            // 
            // disableTimeOut
            // 
            this.disableTimeOut.AutoSize = true;
            this.disableTimeOut.CheckAlign = ContentAlignment.MiddleRight;
            this.disableTimeOut.Location = new Point(298, 23);
            this.disableTimeOut.Name = "disableTimeOut";
            this.disableTimeOut.RightToLeft = RightToLeft.Yes;
            this.disableTimeOut.Size = new Size(80, 17);
            this.disableTimeOut.TabIndex = 0;
            this.disableTimeOut.Text = "Neomejeno";
            this.disableTimeOut.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new Point(392, 299);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 206;
            this.button2.Text = "Tipkovnica";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = SystemColors.Info;
            this.groupBox1.Controls.Add(this.buttonSpremiOnLine);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dateTimeBegin);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Location = new Point(2, 248);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(384, 76);
            this.groupBox1.TabIndex = 207;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Začetek ON-LINE režima z strežnikom FURS";
            // 
            // buttonSpremiOnLine
            // 
            this.buttonSpremiOnLine.Location = new Point(115, 46);
            this.buttonSpremiOnLine.Name = "buttonSpremiOnLine";
            this.buttonSpremiOnLine.Size = new Size(54, 23);
            this.buttonSpremiOnLine.TabIndex = 208;
            this.buttonSpremiOnLine.Text = "Shrani";
            this.buttonSpremiOnLine.UseVisualStyleBackColor = true;
            this.buttonSpremiOnLine.Click += new EventHandler(this.buttonSpremiOnLine_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(16, 47);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 18);
            this.label3.TabIndex = 18;
            this.label3.Text = "OFF-LINE";
            // 
            // dateTimeBegin
            // 
            this.dateTimeBegin.CustomFormat = "dd\'.\'MM\'.\'yyyy\'T\'HH\':\'mm\':\'ss";
            this.dateTimeBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimeBegin.Location = new Point(13, 21);
            this.dateTimeBegin.Name = "dateTimeBegin";
            this.dateTimeBegin.Size = new Size(156, 20);
            this.dateTimeBegin.TabIndex = 17;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = SystemColors.Info;
            this.textBox2.Location = new Point(176, 18);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(202, 50);
            this.textBox2.TabIndex = 16;
            this.textBox2.Text = @"Režim dela je OFF-LINE vse do vnešenega datuma. Vnešeni datum ne vpliva na ECHO funkcijo in funkcijo prijave poslovnega prostora.";
            this.textBox2.TextAlign = HorizontalAlignment.Center;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxPwdRacun);
            this.groupBox2.Controls.Add(this.buttonSpremiRacun);
            this.groupBox2.Controls.Add(this.buttonSPremiProstor);
            this.groupBox2.Controls.Add(this.buttonSpremiConf);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBoxPwdPoslovni);
            this.groupBox2.Controls.Add(this.textBoxPwdConfig);
            this.groupBox2.Location = new Point(392, 204);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(238, 91);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definiraj dostopna gesla za :";
            // 
            // textBoxPwdRacun
            // 
            this.textBoxPwdRacun.Location = new Point(10, 66);
            this.textBoxPwdRacun.MaxLength = 128;
            this.textBoxPwdRacun.Name = "textBoxPwdRacun";
            this.textBoxPwdRacun.PasswordChar = '*';
            this.textBoxPwdRacun.Size = new Size(80, 20);
            this.textBoxPwdRacun.TabIndex = 209;
            this.textBoxPwdRacun.Text = "okNarbanSev";
            this.textBoxPwdRacun.TextAlign = HorizontalAlignment.Center;
            // 
            // buttonSpremiRacun
            // 
            this.buttonSpremiRacun.Location = new Point(186, 64);
            this.buttonSpremiRacun.Name = "buttonSpremiRacun";
            this.buttonSpremiRacun.Size = new Size(48, 23);
            this.buttonSpremiRacun.TabIndex = 213;
            this.buttonSpremiRacun.Text = "Shrani";
            this.buttonSpremiRacun.UseVisualStyleBackColor = true;
            this.buttonSpremiRacun.Click += new EventHandler(this.buttonSpremiRacun_Click);
            // 
            // buttonSPremiProstor
            // 
            this.buttonSPremiProstor.Location = new Point(186, 39);
            this.buttonSPremiProstor.Name = "buttonSPremiProstor";
            this.buttonSPremiProstor.Size = new Size(48, 23);
            this.buttonSPremiProstor.TabIndex = 212;
            this.buttonSPremiProstor.Text = "Shrani";
            this.buttonSPremiProstor.UseVisualStyleBackColor = true;
            this.buttonSPremiProstor.Click += new EventHandler(this.buttonSPremiProstor_Click);
            // 
            // buttonSpremiConf
            // 
            this.buttonSpremiConf.Location = new Point(186, 12);
            this.buttonSpremiConf.Name = "buttonSpremiConf";
            this.buttonSpremiConf.Size = new Size(48, 23);
            this.buttonSpremiConf.TabIndex = 209;
            this.buttonSpremiConf.Text = "Shrani";
            this.buttonSpremiConf.UseVisualStyleBackColor = true;
            this.buttonSpremiConf.Click += new EventHandler(this.buttonSpremiConf_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(89, 68);
            this.label6.Name = "label6";
            this.label6.Size = new Size(102, 13);
            this.label6.TabIndex = 211;
            this.label6.Text = "Potrjevanje računov";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(90, 44);
            this.label5.Name = "label5";
            this.label5.Size = new Size(92, 13);
            this.label5.TabIndex = 210;
            this.label5.Text = "Prijava/zaprtje PP";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(90, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 13);
            this.label4.TabIndex = 207;
            this.label4.Text = "Nastavitve";
            // 
            // textBoxPwdPoslovni
            // 
            this.textBoxPwdPoslovni.Location = new Point(10, 41);
            this.textBoxPwdPoslovni.MaxLength = 128;
            this.textBoxPwdPoslovni.Name = "textBoxPwdPoslovni";
            this.textBoxPwdPoslovni.PasswordChar = '*';
            this.textBoxPwdPoslovni.Size = new Size(80, 20);
            this.textBoxPwdPoslovni.TabIndex = 208;
            this.textBoxPwdPoslovni.Text = "okNarbanSev";
            this.textBoxPwdPoslovni.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxPwdConfig
            // 
            this.textBoxPwdConfig.Location = new Point(10, 16);
            this.textBoxPwdConfig.MaxLength = 128;
            this.textBoxPwdConfig.Name = "textBoxPwdConfig";
            this.textBoxPwdConfig.PasswordChar = '*';
            this.textBoxPwdConfig.Size = new Size(80, 20);
            this.textBoxPwdConfig.TabIndex = 207;
            this.textBoxPwdConfig.Text = "okNarbanSev";
            this.textBoxPwdConfig.TextAlign = HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new Size(123, 13);
            this.label9.TabIndex = 215;
            this.label9.Text = "Najdaljši čas (read/write)";
            // 
            // txtTimeOutRW
            // 
            this.txtTimeOutRW.Location = new Point(136, 45);
            this.txtTimeOutRW.MaxLength = 5;
            this.txtTimeOutRW.Name = "txtTimeOutRW";
            this.txtTimeOutRW.Size = new Size(54, 20);
            this.txtTimeOutRW.TabIndex = 216;
            this.txtTimeOutRW.Text = "0,00";
            this.txtTimeOutRW.TextAlign = HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(194, 48);
            this.label10.Name = "label10";
            this.label10.Size = new Size(24, 13);
            this.label10.TabIndex = 217;
            this.label10.Text = "sec";
            // 
            // PU_CONFIG
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.GradientInactiveCaption;
            this.ClientSize = new Size(633, 326);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupManjaOpterecenja);
            this.Controls.Add(this.groupGroupNaciRada);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBoxCertifikati);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PU_CONFIG";
            this.Text = "Nastavitve";
            this.groupBoxCertifikati.ResumeLayout(false);
            this.groupBoxCertifikati.PerformLayout();
            this.groupGroupNaciRada.ResumeLayout(false);
            this.groupGroupNaciRada.PerformLayout();
            this.groupManjaOpterecenja.ResumeLayout(false);
            this.groupManjaOpterecenja.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
