/*
 * Opens PU_CONFIG and PU_RACUN in the test process, fills their fields and clicks their buttons by
 * control name. It then checks the labels, text boxes and registry values the windows leave.
 * Message boxes raised during a click are closed by a WinForms timer that closes every open form
 * except the window under test. The timer can tick because the modal message box keeps pumping
 * messages on the same thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FUSSoap;
using Microsoft.Win32;
using Xunit;

namespace FUSSoap.Tests
{
    // The two windows as the tray opens them, driven through their own buttons.
    public class OknaTests : Okolje
    {
        /// <summary>
        /// Finds the control by Name anywhere in the form's tree. Indexing [0] throws when no
        /// control matches, which fails the test.
        /// </summary>
        private static T Kontrola<T>(Form form, string sIme) where T : Control
        {
            return (T)form.Controls.Find(sIme, true)[0];
        }

        /// <summary>
        /// Reverses the stored encoding by applying DecodeFom and then HexToStr. ZagonTests writes
        /// these values with StrToHex and then EncodeTo.
        /// </summary>
        private static string Prebrano(RegistryKey key, string sIme)
        {
            return AppUtilities.HexToStr(AppUtilities.DecodeFom((string)key.GetValue(sIme)));
        }

        [Fact]
        public void NastavitveShranijoCertifikatGeslaInCase()
        {
            using (PU_CONFIG form = new PU_CONFIG())
            {
                form.Show();
                Kontrola<TextBox>(form, "textPersonalCert").Text = Certifikat;
                Kontrola<TextBox>(form, "textOibCert").Text = Davcna;
                // Verify fills both status labels, and both are expected to read OK for the test
                // certificate and tax number.
                Kontrola<Button>(form, "buttonVerify").PerformClick();
                Assert.Equal("OK", Kontrola<Label>(form, "labelPersonMsg").Text);
                Assert.Equal("OK", Kontrola<Label>(form, "labelOibMsg").Text);
                // The timeout is typed in seconds with a decimal comma. It is kept as text in the
                // registry and read back as milliseconds: "5,50" becomes 5500.
                Kontrola<TextBox>(form, "textTimeOut").Text = "5,50";
                Kontrola<Button>(form, "buttonSpremiManjeOpt").PerformClick();
                Kontrola<TextBox>(form, "textBoxPwdRacun").Text = "demo";
                Kontrola<Button>(form, "buttonSpremiRacun").PerformClick();

                // Checking auto-start at once writes the executable path under the Run key with
                // the name FUSSoap, and unchecking it removes that value.
                Kontrola<CheckBox>(form, "checkAutoStart").Checked = true;
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
                {
                    Assert.Equal(Application.ExecutablePath, run.GetValue("FUSSoap"));
                }
                Kontrola<CheckBox>(form, "checkAutoStart").Checked = false;
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
                {
                    Assert.Null(run.GetValue("FUSSoap"));
                }
            }
            // These checks run after the form is disposed, so they test what was saved, not what
            // the window still shows.
            Assert.Equal(5500, RegistrySettings.iTimeOut);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01"))
            {
                Assert.Equal(Certifikat, Prebrano(key, "PrivateCerName"));
                Assert.Equal(Davcna, Prebrano(key, "Oib"));
                Assert.Equal("demo", Prebrano(key, "PwdRacun"));
                Assert.Equal("5,50", key.GetValue("VrijemeTimeout"));
            }
        }

        [Fact]
        public void RocniRacunDobiEorInShraniStevilko()
        {
            // Seeds premise PP1, device B1 and last invoice number 41 through Save_rrac so the
            // form loads them when it opens.
            ReceiptFiles.OznPosPr = "PP1";
            ReceiptFiles.DeviceMark = "B1";
            ReceiptFiles.ReceiptMarkNumber = "41";
            AppUtilities.Save_rrac();
            using (PU_RACUN form = new PU_RACUN())
            using (Timer zapri = new Timer { Interval = 500 })
            {
                form.Show();
                Assert.Equal("PP1", Kontrola<TextBox>(form, "textOznakaPros").Text);
                Assert.Equal("41", Kontrola<TextBox>(form, "textBrojRacuna").Text);
                Kontrola<TextBox>(form, "textBrojRacuna").Text = "42";
                Kontrola<TextBox>(form, "textRacunUkup").Text = "4,00";
                Kontrola<TextBox>(form, "txtZaplacilo").Text = "4,00";
                // Calls the protected OnKeyPress through reflection to simulate typing the letter
                // a into the total box. Handled being true means the box rejects letters.
                KeyPressEventArgs crka = new KeyPressEventArgs('a');
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kontrola<TextBox>(form, "textRacunUkup"), new object[] { crka });
                Assert.True(crka.Handled);
                // a cashier with no Slovenian tax number: the operator's number is cleared, locked and not sent
                Kontrola<TextBox>(form, "textOibOper").Text = "87654321";
                Kontrola<CheckBox>(form, "chkStranac").Checked = true;
                Assert.Equal("", Kontrola<TextBox>(form, "textOibOper").Text);
                Assert.True(Kontrola<TextBox>(form, "textOibOper").ReadOnly);
                // the message box with the EOR is closed as a user would
                zapri.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                zapri.Start();
                Kontrola<Button>(form, "button1").PerformClick();

                // The 60 digits are 39 for the ZOI, the 8-digit tax number, 12 for the date and
                // time, and 1 control digit: 39 + 8 + 12 + 1 = 60.
                Assert.Matches("^[0-9a-f]{32}$", Kontrola<TextBox>(form, "textZastKod").Text);
                Assert.Matches(@"^\d{39}" + Davcna + @"\d{13}$", Kontrola<TextBox>(form, "txtBase10").Text);
                Assert.True(Kontrola<Button>(form, "btnNoviRacun").Visible);
                Kontrola<Button>(form, "button3").PerformClick();
                // button3 fills label26 with the response time in seconds and milliseconds.
                Assert.Matches(@"^Odzivni čas: \d+\.\d{3} \[ss\.msec\]$", Kontrola<Label>(form, "label26").Text);
                // A new invoice moves the number from 42 to 43, and the PP1 registry key keeps 42
                // as the last number used.
                Kontrola<Button>(form, "btnNoviRacun").PerformClick();
                Assert.Equal("43", Kontrola<TextBox>(form, "textBrojRacuna").Text);
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\PP1"))
            {
                Assert.Equal("42", key.GetValue("BrOznRac"));
            }
        }

        [Fact]
        public void RocniRacunZNapacnimiNastavitvamiSeZapreZEnimSporocilom()
        {
            // A seven-digit tax number is wrong for the form. The timer counts each form it
            // closes, and the test expects exactly one message before the window is disposed.
            RegistrySettings.OwnerTaxId = "1234567";
            int iSporocil = 0;
            using (PU_RACUN form = new PU_RACUN())
            using (Timer zapri = new Timer { Interval = 500 })
            {
                zapri.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => { iSporocil++; f.Close(); });
                zapri.Start();
                form.Show();
            }
            Assert.Equal(1, iSporocil);
        }
    }
}
