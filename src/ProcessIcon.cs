/*
 * Puts the program in the notification area with a three-item menu and runs its background work
 * from two WinForms timers. One timer runs a read pass over the input folder through
 * FiscalHelpers.ReadInFiles. The other hands waiting files back for sending at the interval stored
 * in RegistrySettings.iAutoUpit. Display must be called once after construction to wire up the
 * icon, the menu and both timers, and Dispose releases them. The settings window and the
 * manual-invoice window open only after a password prompt whose text equals the stored password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FUSSoap.Fiscal;

namespace FUSSoap
{
    class ProcessIcon : IDisposable
    {
        private NotifyIcon ni;
        private Timer timerIn;
        private Timer timerUpit;

        public ProcessIcon()
        {
            ni = new NotifyIcon();
            timerIn = new Timer();
            timerUpit = new Timer();
        }

        public void Display()
        {
            ni.Icon = Properties.Resources.FUSSoap_prod;
            ni.Text = RegistrySettings.AssemblyProduct + " " + RegistrySettings.AssemblyVersion;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Nastavitve", null, Nastavitve_Click);
            menu.Items.Add("Ročno potrjevanje računov", null, Racun_Click);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Izhod", null, Izhod_Click);
            ni.ContextMenuStrip = menu;
            ni.Visible = true;

            /* FU-IN: vsaka nova .in datoteka gre na FURS */
            timerIn.Interval = 2000;
            timerIn.Tick += TimerIn_Tick;
            timerIn.Start();
            /* AutomatskiUpit: ena čakajoča .inw nazaj v .in */
            timerUpit.Interval = RegistrySettings.iAutoUpit;
            timerUpit.Tick += TimerUpit_Tick;
            timerUpit.Start();
        }

        private void TimerIn_Tick(object sender, EventArgs e)
        {
            // Stopping first means no further tick can start a second pass while ReadInFiles is
            // still working. The 2000 ms wait then counts from the end of each pass rather than
            // from its start.
            timerIn.Stop();
            FiscalHelpers.ReadInFiles();
            timerIn.Start();
        }

        private void TimerUpit_Tick(object sender, EventArgs e)
        {
            FiscalHelpers.RenameOneInwFilesByName();
        }

        private void Nastavitve_Click(object sender, EventArgs e)
        {
            // The window opens only on an exact, case-sensitive string match with the stored
            // settings password.
            if (VnosGesla("Nastavitve") == RegistrySettings.PwdConfig)
            {
                using (PU_CONFIG form = new PU_CONFIG())
                {
                    form.ShowDialog();
                }
                // The settings window may change the resend interval, so it is read again once the
                // dialog closes, and the running timer picks up the new value.
                timerUpit.Interval = RegistrySettings.iAutoUpit;
            }
        }

        private void Racun_Click(object sender, EventArgs e)
        {
            if (VnosGesla("Ročno potrjevanje računov") == RegistrySettings.PwdRacun)
            {
                using (PU_RACUN form = new PU_RACUN())
                {
                    form.ShowDialog();
                }
            }
        }

        private void Izhod_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Builds a small modal password box and returns its text when OK is pressed, or null when
        /// it is closed any other way. AppState.pwdString is cleared first, so an entry from an
        /// earlier prompt never carries over.
        /// </summary>
        private static string VnosGesla(string sNaslov)
        {
            AppState.pwdString = null;
            using (Form form = new Form())
            {
                TextBox textPwd = new TextBox { PasswordChar = '*', Location = new Point(12, 12), Width = 160 };
                Button buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(180, 10) };
                form.Text = sNaslov + " - geslo";
                form.ClientSize = new Size(265, 45);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Controls.Add(textPwd);
                form.Controls.Add(buttonOk);
                // AcceptButton lets Enter confirm the prompt, and the button's DialogResult closes
                // the form with OK.
                form.AcceptButton = buttonOk;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    AppState.pwdString = textPwd.Text;
                }
            }
            return AppState.pwdString;
        }

        public void Dispose()
        {
            timerIn.Dispose();
            timerUpit.Dispose();
            ni.Dispose();
        }
    }
}
