/*
 * Static helpers for a receipt-fiscalisation program that read assembly metadata, check and
 * reformat numbers and tax numbers, turn strings into hex or shifted text, save settings in the
 * current user's registry, scan XML text by substring, convert receipt input files and parse
 * downloaded semicolon lists into DataTables. Most methods do not return their results. They read
 * and write shared static holders (AppState, PremisesData, ReceiptFiles, InvoiceHeader,
 * ReceiptData, xspec and XmlParseState), so callers read the outcome from those holders. Each
 * registry loader clears its holder before reading, so a missing value ends up empty rather than
 * stale. PXml keeps its scan position between calls and must be started with iMod -1 or 0 before
 * it is called again to continue.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using valnelia;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;
using FUSSoap.Fiscal;

namespace FUSSoap
{
    /// <summary>
    /// Stateless apart from the shared static holders it reads and writes; every member is static,
    /// and Right is also usable as an extension method on string.
    /// </summary>
    public static class AppUtilities
    {
        //
        #region Inform
        //
        public static string GetAssembVer()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assen = assembly.GetName();
            return assen.Version.ToString();
        }
        /// <summary>
        /// Like the other metadata getters below, looks only at attributes declared directly on the
        /// executing assembly and uses the first one found.
        /// </summary>
        public static string GetAssembProduct()
        {
            // Get all Product attributes on this assembly
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // If there aren't any Product attributes, return an empty string
            if (attributes.Length == 0)
                return "";
            // If there is a Product attribute, return its value
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }
        /// <summary>
        /// Unlike its neighbours this never returns an empty string by default: with no title, or
        /// an empty one, it falls back to the file name of the assembly's CodeBase without its
        /// extension.
        /// </summary>
        public static string GetAssembTitle()
        {
            // Get all Title attributes on this assembly
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            // If there is at least one Title attribute
            if (attributes.Length > 0)
            {
                // Select the first one
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                // If it is not an empty string, return it
                if (titleAttribute.Title != "")
                    return titleAttribute.Title;
            }
            // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
            return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
        }
        /// <summary>
        /// Returns an empty string, not null, when the attribute is absent.
        /// </summary>
        public static string GetAssembDescription()
        {
            // Get all Description attributes on this assembly
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            // If there aren't any Description attributes, return an empty string
            if (attributes.Length == 0)
                return "";
            // If there is a Description attribute, return its value
            return ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }
        /// <summary>
        /// Returns an empty string, not null, when the attribute is absent.
        /// </summary>
        public static string GetAssembCopyright()
        {
            // Get all Copyright attributes on this assembly
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // If there aren't any Copyright attributes, return an empty string
            if (attributes.Length == 0)
                return "";
            // If there is a Copyright attribute, return its value
            return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
        }
        /// <summary>
        /// Returns an empty string, not null, when the attribute is absent.
        /// </summary>
        public static string GetAssembCompany()
        {
            // Get all Company attributes on this assembly
            object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // If there aren't any Company attributes, return an empty string
            if (attributes.Length == 0)
                return "";
            // If there is a Company attribute, return its value
            return ((AssemblyCompanyAttribute)attributes[0]).Company;
        }
        #endregion
        //
        #region Num
        //
        public static decimal RoundDec(string sInString, int iDec)
        {
            // sInString must not be null, because Trim is called on it first. Blank input and a
            // lone comma both become "0,00", which is then parsed by Convert.ToDecimal under the
            // current culture.
            string sWrk;
            if (String.IsNullOrEmpty(sInString.Trim()) || (sInString.Trim().Length == 0)) 
                      sWrk = "0,00";
            else
                      sWrk = sInString.Trim();

            if (sWrk.Length == 1 && sWrk == ",")
                sWrk = "0,00";

            // Math.Round on a decimal uses banker's rounding by default, so with iDec 2 "3,456"
            // becomes 3.46 but "2,345" becomes 2.34.
            decimal d = Math.Round(Convert.ToDecimal(sWrk), iDec);
            // Formatting with a pattern of exactly iDec zeros and parsing the text back fixes the
            // scale of the result. For iDec 2 the value 3.4 comes back as 3.40.
            return Convert.ToDecimal(string.Format("{0:0." + new string('0', iDec) + "}", d));
        }
        public static string StrDec(string sInString, int iDec)
        {
            // Blank input gives an empty string rather than "0.00".
            if (String.IsNullOrEmpty(sInString.Trim()) || (sInString.Trim().Length == 0))
                return "";

            // Commas become dots, and the text is split into whole and fractional parts. The
            // fraction is padded or cut to exactly two digits, with no rounding: "12,5" gives
            // "12.50" and "12.345" gives "12.34".
            string sret = sInString.Trim().Replace(",", ".");
            string[] sval = sret.Split('.');

            // With no separator, ".00" is appended, so "7" becomes "7.00".
            if (sval.Length == 1)
                sret = sval[0] + ".00";
            else if (sval.Length == 2)
            {
                if (sval[1].Length < 2)
                    sval[1] = sval[1].PadRight(2, '0');
               // Substring(0,2) is safe here only because the padding above guarantees at least
               // two characters.
               sret = sval[0] + "." + sval[1].Substring(0,2);

            }
            else
                sret = sInString;

            return sret;
        }
        /// <summary>
        /// Returns true for a keystroke that is not allowed, and false for one that is. Allowed
        /// keys are digits, backspace (8), enter (13), minus and one comma. A second comma is
        /// refused when sText already holds one. A minus is accepted at any position and any number
        /// of times.
        /// </summary>
        public static bool ChecNumber(char keyChar, string sText)
        {
            if (keyChar == ',')
            {
                if (sText.Contains(","))
                    return true;
            }
            if (!Char.IsDigit(keyChar) && keyChar != 8 && keyChar != 13 && keyChar != ',' && keyChar != '-')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true only for a digit key, with the message left in AppState.tmpMsg. Any key
        /// that is not a digit gives false and leaves the message unchanged.
        /// </summary>
        public static bool ChecOib(char keyChar, string sText)
        {
            if (keyChar > 47 && keyChar < 58)
            {
                // While fewer than 10 digits are typed, the new digit is accepted without a check.
                if (sText.Length < 10)
                    return true;

                // The tenth-to-eleventh keystroke is the point where the full 11-digit number
                // exists, so the checksum is run on the text plus the new key.
                if (sText.Length == 10)
                {
                    string sTest = sText + keyChar;
                    if (VerifyOIB(sTest))
                    {
                        AppState.tmpMsg = "Verifikacija broja je OK";
                        return true;
                    }
                    AppState.tmpMsg = "OIB nije ispravno unesen";
                    return false;
                }
                // The text already holds 11 or more characters, so one more digit is refused.
                AppState.tmpMsg = "OIB ima maksimalno 11 brojeva";
                return false;
            }
            return false;
        }
        /// <summary>
        /// Needs exactly 11 ASCII digits. The first ten drive the ISO 7064 MOD 11,10 check, and the
        /// eleventh must equal the computed check digit.
        /// </summary>
        public static bool VerifyOIB(string sOib)
        {
            if (sOib.Length != 11)
                return false;
            //
            for (int i = 0; i < 11; i++)
                if (sOib[i] < '0' || sOib[i] > '9')
                    return false;

            // The running value starts at 10. Each digit is added mod 10, with 0 treated as 10,
            // then doubled and taken mod 11. For a first digit of 1: 10+1=11 gives 1, doubled
            // gives 2, and mod 11 stays 2.
            int sum = 10;

            for (int i = 0; i < 10; i++)
            {
                sum += sOib[i] - 0x30;
                sum %= 10;
                if (sum == 0)
                    sum = 10;
                sum *= 2;
                sum %= 11;
            }

            // A final value of 1 gives a check digit of 10, which is mapped to 0 so it fits in one
            // digit.
            int ctrl = 11 - sum;
            if (ctrl == 10)
                ctrl = 0;

            if (ctrl != sOib[10] - 0x30)
                return false;

            return true;
        }
        public static bool IsNumber(string sText)
        {
            // An empty string returns true, because no character fails the test. Signs, separators
            // and non-ASCII digits return false.
            int nCharLen = sText.Length;
            for (int i = 0; i < nCharLen; i++)
            {
                if (sText[i] < '0' || sText[i] > '9')
                    return false;
            }
            return true;
        }
        #endregion
        //
        #region Text
        //
        public static string Right(this string sValue, int iMaxLength)
        {
            // Null or empty gives an empty string. A shorter string is returned whole, so "abcdef"
            // with 3 gives "def" and "ab" with 3 gives "ab".
            if (string.IsNullOrEmpty(sValue))
            {
                sValue = string.Empty;
            }
            else if (sValue.Length > iMaxLength)
            {
                sValue = sValue.Substring(sValue.Length - iMaxLength, iMaxLength);
            }
            return sValue;
        }
        public static string Left(string sValue, int iLength)
        {
            // Null or empty gives an empty string. A shorter string is returned whole, so "abcdef"
            // with 3 gives "abc".
            return string.IsNullOrEmpty(sValue) ? string.Empty :
                    sValue.Length <= iLength ? sValue : sValue.Substring(0, iLength);
        }
        public static string StrToHex(string asciiString)
        {
            // Each character's code is written as lowercase hex with at least two digits, so "A"
            // becomes "41". Codes above 0xFF produce more than two digits.
            string hex = "";
            foreach (char c in asciiString)
            {
                // The code is converted to decimal text and parsed back as uint before formatting.
                // For the character range this gives the same number.
                int tmp = c;
                hex += String.Format("{0:x2}", (uint)System.Convert.ToUInt32(tmp.ToString()));
            }
            return hex;
        }
        public static string HexToStr(string HexValue)
        {
            string charValue = "";
            // Reads two hex digits at a time, so "4142" gives "AB". Text of odd length makes
            // Substring(0, 2) throw on the last lone digit.
            while (HexValue.Length > 0)
            {
                charValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return charValue;
        }
        public static string EncodeTo(string HexValue)
        {
            // Adds a rising offset to each character code. The offset runs 6, 8, 10 and on to 24,
            // then starts again at 6, a cycle of ten positions. For "00" the result is '6' then
            // '8'.
            int a, b, i;
            string sEncoded = "";
            i = HexValue.Length;
            b = 6;
            for (a = 0; a < i; a++)
            {
                if (b > 24) b = 6;
                sEncoded += (char)(HexValue[a] + b);
                b += 2;
            }
            return sEncoded;
        }
        public static string DecodeFom(string sEncoded)
        {
            // Undoes EncodeTo by subtracting the same cycle of offsets from each character. This
            // works only when decoding begins at the same first position, so "68" gives back "00".
            int a, b, i;
            string sDecoded = "";
            i = sEncoded.Length;
            b = 6;
            for (a = 0; a < i; a++)
            {
                if (b > 24) b = 6;
                sDecoded += (char)(sEncoded[a] - b);
                b += 2;
            }
            return sDecoded;
        }
        #endregion
        //
        #region Registry
        //
        public static bool VerifyRegParams()
        {
            // All four conditions must hold. A certificate name must be set, the stored tax id
            // must be exactly 8 characters, and the id taken from that certificate must also be 8
            // characters and equal to it. As a side effect the id read from the certificate is
            // kept in AppState.oibIzCert, even when the check fails.
            if (RegistrySettings.PrivateCertName.Length == 0)
                return false;

            if (RegistrySettings.OwnerTaxId.Length != 8)
                return false;

            AppState.oibIzCert = FiscalHelpers.DohvatiOibIzCertifikata(RegistrySettings.PrivateCertName);
            if (AppState.oibIzCert.Length != 8)
                return false;

            if (AppState.oibIzCert != RegistrySettings.OwnerTaxId)
                return false;

            return true;
        }
        public static void Clear_rpro()
        {
            // Resets the premises fields to empty strings before a registry load.
            // DatumZadnjePrijave and PrijavaProslaOk are not reset here.
            PremisesData.PremisesOwnerTaxId = "";
            PremisesData.OznakaPoslProstora = "";
            PremisesData.OstaliTipoviAdrese = "";
            PremisesData.Ulica = "";
            PremisesData.KucniBroj = "";
            PremisesData.DodatakNaKB = "";
            PremisesData.BrojPoste = "";
            PremisesData.Naselje = "";
            PremisesData.sPosta = "";
            PremisesData.DatumPocetkaPrimjene = "";
            PremisesData.OznakaZatvaranja = "";
            PremisesData.SpecificnaNamjena = "";
            PremisesData.sKatasStevPP = "";
            PremisesData.sStevStavbePP = "";
            PremisesData.sStevDelaStavbePP = "";
            PremisesData.sNaslovPP = "";
            PremisesData.OstaliTipoviAdrese = "";
            PremisesData.sSoftwareInSlo = "";
            PremisesData.sSoftwareIdstSlo = "";
            PremisesData.sStraniSoft = "";
        }
        public static void Save_rpro()
        {
            // The premises mark is written first, under the fixed VER.01 key. It also names the
            // subkey that holds every other premises value, so the two writes must stay in this
            // order.
            RegistryKey mykey1 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey1 != null)
            {
                mykey1.SetValue("OznakaPoslProstora", PremisesData.OznakaPoslProstora);
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }

            // CreateSubKey opens the key or creates it if absent, so saving a new mark makes a new
            // subkey beside any older ones.
            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + PremisesData.OznakaPoslProstora);
            if (mykey != null)
            {
                mykey.SetValue("OstaliTipoviAdrese", PremisesData.OstaliTipoviAdrese);
                mykey.SetValue("Ulica", PremisesData.Ulica);
                mykey.SetValue("KucniBroj", PremisesData.KucniBroj);
                mykey.SetValue("DodatakNaKB", PremisesData.DodatakNaKB);
                mykey.SetValue("BrojPoste", PremisesData.BrojPoste);
                mykey.SetValue("Naselje", PremisesData.Naselje);
                mykey.SetValue("Posta", PremisesData.sPosta);
                mykey.SetValue("DatumPocetkaPrimjene", PremisesData.DatumPocetkaPrimjene);
                mykey.SetValue("OznakaZatvaranja", PremisesData.OznakaZatvaranja);
                mykey.SetValue("SpecificnaNamjena", PremisesData.SpecificnaNamjena);
                mykey.SetValue("DatumZadnjePrijave", PremisesData.DatumZadnjePrijave);
                mykey.SetValue("PrijavaProslaOk", PremisesData.PrijavaProslaOk);
                mykey.SetValue("sKatasStevPP", PremisesData.sKatasStevPP);
                mykey.SetValue("sStevStavbePP", PremisesData.sStevStavbePP);
                mykey.SetValue("sStevDelaStavbePP", PremisesData.sStevDelaStavbePP);
                mykey.SetValue("sNaslovPP", PremisesData.sNaslovPP);
                mykey.SetValue("OstaliTipoviAdrese", PremisesData.OstaliTipoviAdrese);
                mykey.SetValue("sSoftwareInSlo", PremisesData.sSoftwareInSlo);
                mykey.SetValue("sSoftwareIdstSlo", PremisesData.sSoftwareIdstSlo);
                mykey.SetValue("sStraniSoft", PremisesData.sStraniSoft);
                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
        }
        public static void Get_rpro()
        {
            // Clearing first means any value missing from the registry falls back to an empty
            // string instead of keeping the previous one.
            Clear_rpro();

            // The premises mark read here picks which subkey the details below come from. When
            // VER.01 is missing, the mark stays empty and only a message box is shown.
            RegistryKey mykey1 = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey1 != null)
            {
                PremisesData.OznakaPoslProstora = (string)mykey1.GetValue("OznakaPoslProstora", "");
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }

            // This uses CreateSubKey rather than OpenSubKey, so loading a mark that has no subkey
            // yet creates an empty one, and every field then gets its default of "".
            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + PremisesData.OznakaPoslProstora);
            if (mykey != null)
            {
                PremisesData.OstaliTipoviAdrese = (string)mykey.GetValue("OstaliTipoviAdrese", "");
                PremisesData.Ulica = (string)mykey.GetValue("Ulica", "");
                PremisesData.KucniBroj = (string)mykey.GetValue("KucniBroj", "");
                PremisesData.DodatakNaKB = (string)mykey.GetValue("DodatakNaKB", "");
                PremisesData.BrojPoste = (string)mykey.GetValue("BrojPoste", "");
                PremisesData.Naselje = (string)mykey.GetValue("Naselje", "");
                PremisesData.sPosta = (string)mykey.GetValue("Posta", "");
                PremisesData.DatumPocetkaPrimjene = (string)mykey.GetValue("DatumPocetkaPrimjene", "");
                PremisesData.OznakaZatvaranja = (string)mykey.GetValue("OznakaZatvaranja", "");
                PremisesData.SpecificnaNamjena = (string)mykey.GetValue("SpecificnaNamjena", "");
                PremisesData.DatumZadnjePrijave = (string)mykey.GetValue("DatumZadnjePrijave", "");
                PremisesData.PrijavaProslaOk = (string)mykey.GetValue("PrijavaProslaOk", "");
                PremisesData.sKatasStevPP = (string)mykey.GetValue("sKatasStevPP", "");
                PremisesData.sStevStavbePP = (string)mykey.GetValue("sStevStavbePP", "");
                PremisesData.sStevDelaStavbePP = (string)mykey.GetValue("sStevDelaStavbePP", "");
                PremisesData.sNaslovPP = (string)mykey.GetValue("sNaslovPP", "");
                PremisesData.sSoftwareInSlo = (string)mykey.GetValue("sSoftwareInSlo", "");
                PremisesData.sSoftwareIdstSlo = (string)mykey.GetValue("sSoftwareIdstSlo", "");
                PremisesData.sStraniSoft = (string)mykey.GetValue("sStraniSoft", "");

                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
        }
        public static void Clear_rrac()
        {
            // Empties the receipt-numbering fields. The booked receipt number is set to "0", not
            // empty.
            ReceiptFiles.ReceiptMarkNumber = "";
            ReceiptFiles.OznPosPr = "";
            ReceiptFiles.DeviceMark = "";
            ReceiptFiles.bookSerNum = "";
            ReceiptFiles.ProknjBrojRac = "0";
        }
        public static void Get_rrac()
        {
            // The mark is read from the "OznPosPr" value, not from the "OznakaPoslProstora" value
            // that Get_rpro uses, so the two loaders can point at different subkeys.
            Clear_rrac();

            #region
            RegistryKey mykey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey != null)
            {
                ReceiptFiles.OznPosPr = (string)mykey.GetValue("OznPosPr", "");
                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
            #endregion

            #region
            // The device mark and receipt mark number are stored per mark, under the subkey named
            // by the value just read.
            RegistryKey mykey1 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + ReceiptFiles.OznPosPr);
            if (mykey1 != null)
            {
                ReceiptFiles.DeviceMark = (string)mykey1.GetValue("OznNapUr", "");
                ReceiptFiles.ReceiptMarkNumber = (string)mykey1.GetValue("BrOznRac", "");
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
            #endregion
        }
        public static void Save_rrac()
        {
            #region
            // Mirrors Get_rrac. The mark goes to VER.01 first, and then the device and receipt
            // numbers go under the subkey it names.
            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey != null)
            {
                mykey.SetValue("OznPosPr", ReceiptFiles.OznPosPr);
                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
            #endregion

            #region
            RegistryKey mykey1 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + ReceiptFiles.OznPosPr);
            if (mykey1 != null)
            {
                mykey1.SetValue("OznNapUr", ReceiptFiles.DeviceMark);
                mykey1.SetValue("BrOznRac", ReceiptFiles.ReceiptMarkNumber);
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - problem sa Registry parametrima ??");
            }
            #endregion
        }
        //
        #region Book
        //
        public static void Get_rrac_book()
        {
            // The book variant uses the same keys as Get_rrac but value names ending in "Book".
            // Book settings and regular settings therefore sit side by side, and the book set also
            // holds a serial number.
            Clear_rrac();

            #region
            RegistryKey mykey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey != null)
            {
                ReceiptFiles.OznPosPr = (string)mykey.GetValue("OznPosPrBook", "");
                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - Registry params ??");
            }
            #endregion

            #region
            RegistryKey mykey1 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + ReceiptFiles.OznPosPr);
            if (mykey1 != null)
            {
                ReceiptFiles.DeviceMark = (string)mykey1.GetValue("OznNapUrBook", "");
                ReceiptFiles.ReceiptMarkNumber = (string)mykey1.GetValue("BrOznRacBook", "");
                ReceiptFiles.bookSerNum = (string)mykey1.GetValue("SerNumBook", "");
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - Registry params ??");
            }
            #endregion
        }
        /// <summary>
        /// Writes the "Book" values that Get_rrac_book reads back, in the same mark-first order.
        /// </summary>
        public static void Save_rrac_book()
        {
            #region
            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01");
            if (mykey != null)
            {
                mykey.SetValue("OznPosPrBook", ReceiptFiles.OznPosPr);
                mykey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - Registry params ??");
            }
            #endregion

            #region
            RegistryKey mykey1 = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\" + ReceiptFiles.OznPosPr);
            if (mykey1 != null)
            {
                mykey1.SetValue("OznNapUrBook", ReceiptFiles.DeviceMark);
                mykey1.SetValue("BrOznRacBook", ReceiptFiles.ReceiptMarkNumber);
                mykey1.SetValue("SerNumBook", ReceiptFiles.bookSerNum);
                mykey1.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error - Registry params ??");
            }
            #endregion
        }
        #endregion
        #endregion
        //
        #region XML
        //
        public static bool PXml(string sXml, string sValueBeg, string sValueEnd, string sGroupBeg, string sGroupEnd, int iMod)
        {
            // Parametri:
            // sXml:     XML string
            // sValueBeg: pocetak parametra
            // sValueEnd: kraj parametra
            // sGroupBeg: pocetak grupe u kojoj se nalazi parametar
            // sGroupEnd: kraj grupe u kojoj se nalazi parametar
            // iMod =  -1 default
            //         0 sve od pocetka do conecta
            if (iMod == -1 || iMod == 0)
            {
                // A forward-only substring scanner whose state lives in XmlParseState. iMod -1
                // starts a scan confined to the first group found. iMod 0 starts a scan over the
                // whole text. Any other value continues from the cursor left by the previous call.
                // On success the text between sValueBeg and sValueEnd is placed in sMid, and the
                // cursor moves past sValueEnd. On failure false is returned with the reason in
                // sMsg.
                XmlParseState.bInit = false;
                XmlParseState.BeginIndex = 0;
                XmlParseState.iEnd = 0;
                XmlParseState.iCursor = 0;
                XmlParseState.sMid = "";
                XmlParseState.sMsg = "";
                // The iEnd value set here is overwritten below before it is read. iGroupEnd is
                // left from an earlier call, but it is ignored because bInit is false.
                if (iMod == 0) XmlParseState.iEnd = 999999;
            }
            //
            if (iMod == -1)
            {
                // bInit stays true across later continuation calls, so the group limit found here
                // keeps applying to them.
                XmlParseState.bInit = true;
                if (String.IsNullOrEmpty(sGroupBeg.Trim()) || String.IsNullOrEmpty(sGroupEnd.Trim()))
                {
                    XmlParseState.sMsg = "Error group params ?";
                    return false;
                }
                XmlParseState.BeginIndex = sXml.IndexOf(sGroupBeg, 0);
                if (XmlParseState.BeginIndex < 0)
                {
                    XmlParseState.sMsg = "Error begin group value not found ?";
                    return false;
                }

                // The search for the group end starts just after the group start, so a start tag
                // that also contains the end text is not matched against itself.
                XmlParseState.iCursor = XmlParseState.BeginIndex + sGroupBeg.Length;

                XmlParseState.iEnd = sXml.IndexOf(sGroupEnd, XmlParseState.iCursor);
                if (XmlParseState.iEnd < 0)
                {
                    XmlParseState.sMsg = "Error end group value not found ?";
                    return false;
                }
                XmlParseState.iGroupEnd = XmlParseState.iEnd;
            }

            if (String.IsNullOrEmpty(sValueBeg.Trim()) || String.IsNullOrEmpty(sValueEnd.Trim()))
            {
                XmlParseState.sMsg = "Error search params ?";
                return false;
            }

            // For "<g><a>1</a><a>2</a></g>" with value tags "<a>"/"</a>" and group "<g>"/"</g>",
            // the -1 call gives sMid "1". A following call with iMod 1 gives "2", and a third
            // returns false.
            XmlParseState.BeginIndex = sXml.IndexOf(sValueBeg, XmlParseState.iCursor);
            // Only the start of the value is compared with the group end. A value that begins
            // inside the group but ends after it is still returned.
            if (XmlParseState.BeginIndex < 0 || (XmlParseState.bInit && XmlParseState.BeginIndex > XmlParseState.iGroupEnd))
            {
                XmlParseState.sMsg = "Error begin search params not found ?";
                return false;
            }

            XmlParseState.iCursor = XmlParseState.BeginIndex + sValueBeg.Length;

            XmlParseState.iEnd = sXml.IndexOf(sValueEnd, XmlParseState.iCursor);
            if (XmlParseState.iEnd < 0)
            {
                XmlParseState.sMsg = "Error search end params not found ?";
                return false;
            }

            XmlParseState.sMid = sXml.Substring(XmlParseState.iCursor, XmlParseState.iEnd - XmlParseState.iCursor);
            // The cursor moves past the closing text, so the next continuation call finds the
            // following occurrence instead of the same one.
            XmlParseState.iCursor = XmlParseState.iEnd + sValueEnd.Length;

            return true;
        }
        #endregion
        #region Clear
        /// <summary>
        /// Resets all per-receipt state across the shared holders before a new receipt is built.
        /// This receipt mark number becomes "0" where Clear_rrac uses "", and bElekNaprava defaults
        /// to true while the other flags default to false.
        /// </summary>
        public static void ClearRacunParams()
        {
            AppState.VatCount = 0;
            AppState.OtherTaxCount = 0;
            AppState.bDescRacun = false;
            AppState.bDescEcho = false;
            AppState.bDescPProstora = false;
            AppState.sEchoMessage = "";

            ReceiptFiles.sFilePath = "";
            ReceiptFiles.sFileBody = "";
            ReceiptFiles.sFileExt = "";
            ReceiptFiles.sFileOut = "";
            ReceiptFiles.sFileNameErr = "";
            ReceiptFiles.sFileWait = "";
            ReceiptFiles.ReceiptMarkNumber = "0";
            ReceiptFiles.OznPosPr = "";
            ReceiptFiles.DeviceMark = "";
            ReceiptFiles.ProknjBrojRac = "0";

            InvoiceHeader.HeaderOwnerTaxId = "";
            InvoiceHeader.IsVkr = false;
            InvoiceHeader.bElekNaprava = true;
            InvoiceHeader.DatVrijeme = "";
            InvoiceHeader.DatVrijSprem = "";
            InvoiceHeader.DatVrijSpremKnji = "";
            InvoiceHeader.DatVrijSprem = "";
            InvoiceHeader.OznSlijed = "";

            xspec.IznosOslobPdvSpecified = false;
            xspec.ExemptVatAmount = 0.00m;
            xspec.IznosMarzaSpecified = false;
            xspec.IznosMarza = 0.00m;
            xspec.IznosNePodlOporSpecified = false;
            xspec.IznosNePodlOpor = 0.00m;

            ReceiptData.IznosUkupno = "";
            ReceiptData.ZaPlacilo = "";
            ReceiptData.ZaPovračil = "";
            ReceiptData.OtherTaxesAmount = "";
            ReceiptData.OprostDobav = "";
            ReceiptData.dobavPo76ClZak = "";
            ReceiptData.neondavDobav = "";
            ReceiptData.dobavPosebUred = "";
            ReceiptData.SellerTaxNum = "";
            ReceiptData.NacinPlac = "";
            ReceiptData.OibOper = "";
            ReceiptData.ZastKod = "";
            ReceiptData.ZastKod10 = "";
            ReceiptData.NakDost = false;
            ReceiptData.ParagonBrRac = "";
            ReceiptData.SpecNamj = "";

            ReceiptData.CustemVatNum = "";

            ReceiptData.RefBlg = false;
            ReceiptData.RefBlgPP = "";
            ReceiptData.RefBlgOznaka = "";
            ReceiptData.RefBlgRacun = "";
            ReceiptData.RefBlgDatTime = "";
            ReceiptData.RefVkr = false;
            ReceiptData.RefVkrRacun = "";
            ReceiptData.RefVkrSetBr = "";
            ReceiptData.RefVkrSerijBr = "";
            ReceiptData.RefVkrDatum = "";
        }
        #endregion
        #region OSK
        public static void StartOSK()
        {
            // Candidates are tried in order. Sysnative comes first: for a 32-bit process on 64-bit
            // Windows it bypasses file-system redirection to reach the real system folder.
            // System32 comes next. As a last resort the bare name is left for Process.Start to
            // resolve.
            string windowsDirectory = Environment.GetEnvironmentVariable(@"WINDIR");

            string oskExe = null;
            if (oskExe == null)
            {
                oskExe = Path.Combine(Path.Combine(windowsDirectory, "sysnative"), "osk.exe");
                if (!File.Exists(oskExe))
                    oskExe = null;
            }
            if (oskExe == null)
            {
                oskExe = Path.Combine(Path.Combine(windowsDirectory, "system32"), "osk.exe");
                if (!File.Exists(oskExe))
                    oskExe = null;
            }

            if (oskExe == null)
            {
                oskExe = "osk.exe";
            }

            Process.Start(oskExe);

        }
        #endregion
        #region Helper
        //
        public static int GetCurrentIntTime()
        {
            // Seconds since local midnight, from 0 to 86399. At 01:02:03 this is 3 + 2*60 + 1*3600
            // = 3723.
            DateTime dtNow = DateTime.Now;
            return dtNow.Second + dtNow.Minute * 60 + dtNow.Hour * 3600;
        }
        //
        public static void TrcLogError(string sDesc, string sLogString)
        {
            // The timestamp uses the sortable "s" pattern, such as 2000-01-31T13:45:00, so log
            // lines order by text.
            String sTime = String.Format("{0:s}", DateTime.Now);

            // Create a writer and open the file:
            AppState.bSnimanje = false;

            // Writes one log file per day, named yyyyMMdd-Error.log, under FU-LOG in
            // AppState.grandParent. File.AppendText creates the file if needed, but not the
            // folder.
            string sFileWrk = String.Format(AppState.grandParent + @"\FU-LOG\{0}.log", string.Format("{0:yyyyMMdd}-Error", DateTime.Now));
            using (StreamWriter logw = File.AppendText(sFileWrk))
            {
                logw.WriteLine(@"{0} {1} {2}", sDesc, sTime, sLogString);
                logw.Flush();
                logw.Close();
            }
        }
        //
        public static void ConvertInwFilesToIn()
        {
            // bFirst is true only for the first file handled in a run. That file alone gets the
            // extra D1801 record in RewriteFileInwToIn.
            bool bFirst = true;
            string sFileName = "";
            string sFileErr = AppState.sInDir + @"\FileConvertMessage.err";

            // Removes any message file left by an earlier run before the conversion starts.
            if (File.Exists(sFileErr))
            {
                File.Delete(sFileErr);
            }
            try
            {
                #region citanje
                string[] filePaths2 = Directory.GetFiles(AppState.sInDir + "\\", "*.inw");
                int n = filePaths2.Length;
                if (n > 0)
                {
                    DateTime[] a = new DateTime[n];
                    for (int i = 0; i < n; i++)
                    {
                        // Creation times act as sort keys. Array.Sort(keys, items) reorders the
                        // paths with them, so files are converted oldest first.
                        a[i] = new FileInfo(filePaths2[i]).CreationTime;
                    }
                    Array.Sort(a, filePaths2);
                    //
                    for (int i = 0; i < n; i++)
                    {
                        System.Threading.Thread.Sleep(10);

                        sFileName = filePaths2[i];
                        RewriteFileInwToIn(sFileName, bFirst);

                        System.Threading.Thread.Sleep(10);
                        bFirst = false;

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from listing or converting is only logged under code D888. The
                // files that follow the failing one are not converted in this run.
                TrcLogError("D888", " Directory.GetFiles Exception: " + ex.Message);
            }

        }
        public static void RewriteFileInwToIn(string sFileToRewrite, bool bFirst)
        {
            // A missing source file returns quietly and is not an error.
            if (!File.Exists(sFileToRewrite)) return;

            bool brt = true;

            // The output name is the input name minus its last character, so "x.inw" is written to
            // "x.in". If that file already exists, lines are appended to it.
            String sFileWrite = sFileToRewrite.Substring(0, sFileToRewrite.Length - 1);

            FileStream fs = null;
            StreamReader reader = null;
            try
            {
                fs = new FileStream(sFileToRewrite, FileMode.Open);
                reader = new StreamReader(fs, Encoding.Default);

                for (; ; )
                {
                    // Reading stops at the first empty line or the first line that does not start
                    // with 'D', and nothing after it is copied.
                    String line = reader.ReadLine();
                    if (String.IsNullOrEmpty(line)) break;
                    //
                    if (line[0] != 'D') break;
                    // A line starting with 'D' but shorter than four characters makes Substring
                    // throw. The finally block closes the reader, and the source file is then kept
                    // rather than deleted.
                    string stipi = line.Substring(0, 4);

                    // Existing D104, D180 and D185 records are dropped because fixed D1041 and
                    // D1801 records are written in their place.
                    if (stipi == @"D104") continue;
                    if (stipi == @"D180") continue;
                    if (stipi == @"D185") continue;

                    // The output file is reopened in append mode for each line and written in code
                    // page 1250. The input was read with the system default encoding.
                    using (TextWriter tw = new StreamWriter(sFileWrite, true, Encoding.GetEncoding(1250)))
                    {
                        tw.WriteLine(line);
                        // Right after the first kept line, D1801 is written, but only for the
                        // first file of a run. D1041 follows it, and this happens in every file.
                        if (bFirst == true)
                        {
                            tw.WriteLine(@"D1801");
                        }
                        if (brt == true)
                        {
                            tw.WriteLine(@"D1041");
                        }
                        tw.Flush();
                        tw.Close();
                    }
                    brt = false;
                    bFirst = false;

                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

            System.Threading.Thread.Sleep(10);

            // The source is deleted only after both streams are closed, and only when no exception
            // escaped the loop above.
            if (File.Exists(sFileToRewrite))
            {
                File.Delete(sFileToRewrite);
            }
        }
        //
        public static void RestartAppItself(string sWay)
        {
            // Logs the restart reason to the daily error log before anything else happens.
            AppUtilities.TrcLogError(@"App Restarted..", sWay);

            // Doesn't work when run a plain EXE
            // because the new instance starts before the old one closes
            var startInfo = new ProcessStartInfo()
            {
                Arguments = "/C ping 127.0.0.1 -n 3 && \""
                 + System.Windows.Forms.Application.ExecutablePath + "\"",
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            };
            Process.Start(startInfo);
            // Asks the current message loops to close. The hidden cmd process keeps running and
            // starts the new instance after the delay.
            System.Windows.Forms.Application.Exit();
        }
        /// <summary>
        /// Returns false with iOut 0 for empty input or input longer than 10 characters, before any
        /// parsing. A value that does not parse or does not fit in Int32 also returns false, with
        /// the exception message in sMsg.
        /// </summary>
        public static bool ConvertStrToInt32(string sIn, out int iOut, out string sMsg)
        {
            iOut = 0;
            sMsg = "";
            if (sIn.Length == 0 || sIn.Length > 10)
                return false;
            try
            {
                iOut = Convert.ToInt32(sIn);
            }
            catch (Exception ex)
            {
                sMsg = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Accepts only values from 10000000 to 99999999, which means exactly eight digits with no
        /// leading zero. "01234567" parses to 1234567 and is rejected, with sMsg set.
        /// </summary>
        public static bool VerifyIDST(string sIn, out string sMsg)
        {
            sMsg = "";
            //
            int izrStev;
            string sError = "";
            if (ConvertStrToInt32(sIn, out izrStev, out sError))
            {
                if (izrStev > 99999999 || izrStev < 10000000)
                {
                    sMsg = @"Error - Davčna številka ";
                    return false;
                }
            }
            else
            {
                // On a parse failure the conversion's own message is passed on. Input that is
                // empty or too long leaves it empty.
                sMsg = sError;
                return false;
            }
            return true;
        }
        //
        public static bool GrantAccess(string fullPath)
        {
            // A path that does not exist as a file returns true without any change.
            if (!File.Exists(fullPath)) return true;
            //
            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Adds an allow rule giving Everyone (the World SID) full control, inherited by child
            // objects and containers but not passed further down.
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            System.Threading.Thread.Sleep(50);
            try
            {
                // Only applying the rule is guarded. Exceptions from reading the ACL above reach
                // the caller.
                dInfo.SetAccessControl(dSecurity);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        //
        public static void SetFileAtribut(string fullPath, string sAtr)
        {
            // Replaces all attributes with a single one. "R" sets read-only, "H" sets hidden, and
            // any other code sets Normal, which clears both. A missing file is skipped.
            if (!File.Exists(fullPath)) return;
            //
            if (sAtr == "R")
            {
                System.IO.File.SetAttributes(fullPath, FileAttributes.ReadOnly);
            }
            else if (sAtr == "H")
            {
                System.IO.File.SetAttributes(fullPath, FileAttributes.Hidden);
            }
            else
            {
                System.IO.File.SetAttributes(fullPath, FileAttributes.Normal);
            }
            System.Threading.Thread.Sleep(50);
        }
        //
        public static string sRenameFor(string strIn)
        {
            // Prefixes the file name with an underscore and keeps the folder. "C:\a\b.dll" gives
            // "C:\a\_b.dll", "b.dll" gives "_b.dll", and empty input gives "". Only backslash is
            // treated as a separator.
            string sTrgOut = "";
            //
            int iLength = strIn.Length;
            if (iLength == 0)
            {
                return sTrgOut;
            }
            //
            int iPosLt = strIn.LastIndexOf(@"\");
            if (iPosLt < 0)
            {
                sTrgOut = @"_" + strIn;
                return sTrgOut;
            }
            //
            int iBeg = iPosLt + 1;
            string sPath = strIn.Substring(0, iBeg);
            string sFile = strIn.Substring(iBeg, (iLength - iBeg));
            sTrgOut = sPath + @"_" + sFile;

            //
            return sTrgOut;
        }
        /// <summary>
        /// Returns false with the exception text for any failure of File.Delete. File.Delete does
        /// not throw for a missing file, so that case returns true.
        /// </summary>
        public static bool TryToDelete(String sFilePath, out String strMsg)
        {
            strMsg = "";
            try
            {
                File.Delete(sFilePath);
                return true;
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }
        }
        #endregion
        #region Web
        /// <summary>
        /// The six string columns match, in order, the first six fields that PopulateLc reads from
        /// each line.
        /// </summary>
        public static DataTable CreateTableLc()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Oib", typeof(String));
            dt.Columns.Add("Firma", typeof(String));
            dt.Columns.Add("TimeBeg", typeof(String));
            dt.Columns.Add("TimeEnd", typeof(String));
            dt.Columns.Add("Period", typeof(String));
            dt.Columns.Add("Note", typeof(String));
            return dt;
        }
        /// <summary>
        /// Reads lines of the form oib;firma;timebeg;timeend;period;note. Empty lines, lines
        /// starting with '#', lines under 10 characters and lines that do not begin with sOib are
        /// skipped.
        /// </summary>
        public static int PopulateLc(string sLcInfo, DataTable dtLcInfo, string sOib)
        {
            using (StringReader sr = new StringReader(sLcInfo))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Length == 0) continue;
                    if (line[0] == '#') continue;
                    if (line.Length < 10) continue;
                    // This is a prefix match, so any line whose first field starts with sOib also
                    // matches.
                    if (!line.StartsWith(sOib)) continue;
                    string[] tempArray = line.Split(';');
                    if (tempArray.Count() >= 6)
                    {
                        DataRow workRow = dtLcInfo.NewRow();
                        workRow["Oib"] = tempArray[0];
                        workRow["Firma"] = tempArray[1];
                        workRow["TimeBeg"] = tempArray[2];
                        workRow["TimeEnd"] = tempArray[3];
                        workRow["Period"] = tempArray[4];
                        workRow["Note"] = tempArray[5];
                        dtLcInfo.Rows.Add(workRow);
                        // Only the first matching line with six or more fields is added. Later
                        // matches are ignored.
                        break;
                    }
                }
            }
            // Counts every row in the table, including rows already there before this call.
            return dtLcInfo.Rows.Count;
        }
        //
        #region idrz
        public static bool CheckOibVerify(String sOib, DataTable dtLc, out String sMsg)
        {
            sMsg = "";
            bool bResult = false;
            // Ids shorter than 8 characters return false at once, with sMsg left empty.
            if (sOib.Length < 8) return bResult;
            //            
            String sLcInfo = "";
            String sWebMsg = "";
            String InfoFileName = "lc.txt";
            // The list file "lc.txt" is fetched from the address in RegistrySettings.UriWebIni.
            // Only when the read reports success is the text passed to PopulateLc, filtered by
            // this id.
            if (webdata.ReadWebFileToString(RegistrySettings.UriWebIni, InfoFileName, out sWebMsg, out sLcInfo))
            {
                if (PopulateLc(sLcInfo, dtLc, sOib) > 0)
                {
                    bResult = true;
                }
                else
                {
                    sMsg = "Error - No data DataTable Lc Info..";
                }
            }
            else
            {
                sMsg = "Error - Download data..";
            }
            return bResult;
        }
        #endregion
        #endregion
        #region Updater
        /// <summary>
        /// The five string columns match, in order, the fields that PopulateApp reads from each
        /// line.
        /// </summary>
        public static DataTable CreateTableApp()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Tip", typeof(String));
            dt.Columns.Add("AppName", typeof(String));
            dt.Columns.Add("Path", typeof(String));
            dt.Columns.Add("Version", typeof(String));
            dt.Columns.Add("DateVersion", typeof(String));
            return dt;
        }
        /// <summary>
        /// Clears the attributes, grants access and deletes every "_*" file under AppDir and its
        /// subfolders. A failed delete sets the result to false but does not stop the loop. A
        /// missing AppDir gives no files and returns true.
        /// </summary>
        public static bool DelRenamedFiles(string AppDir)
        {
            bool brt = true;
            int count = 0;
            int cnt1;
            string msg = "";
            string[] AllArrayFile = AppUtilities.GetAllFiles(AppDir, @"_*.*", out count);
            if (count > 0)
            {
                for (cnt1 = 0; cnt1 < count; cnt1++)
                {
                    AppUtilities.SetFileAtribut(AllArrayFile[cnt1], "N");
                    System.Threading.Thread.Sleep(50);
                    AppUtilities.GrantAccess(AllArrayFile[cnt1]);
                    //
                    if (!AppUtilities.TryToDelete(AllArrayFile[cnt1], out msg))
                    {
                        brt = false;
                    }
                }
            }
            return brt;
        }
        /// <summary>
        /// Searches every subfolder. A missing directory returns null with iCount 0, so callers
        /// must check the count before indexing the array.
        /// </summary>
        public static String[] GetAllFiles(String sDirectory, String sWay, out int iCount)
        {
            iCount = 0;
            if (Directory.Exists(sDirectory))
            {
                String[] TrgArrFilesIn = Directory.GetFiles(sDirectory, sWay, SearchOption.AllDirectories);
                iCount = TrgArrFilesIn.Count();
                return TrgArrFilesIn;
            }
            return null;
        }
        /// <summary>
        /// Uses the same line filters as PopulateLc, with a prefix match on sTip. Every matching
        /// line with five or more fields is added, not only the first.
        /// </summary>
        public static int PopulateApp(String sDataInfo, DataTable dtAppInfo, String sTip)
        {
            using (StringReader sr = new StringReader(sDataInfo))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Length == 0) continue;
                    if (line[0] == '#') continue;
                    if (line.Length < 10) continue;
                    if (!line.StartsWith(sTip)) continue;
                    string[] tempArray = line.Split(';');
                    if (tempArray.Count() >= 5)
                    {
                        DataRow workRow = dtAppInfo.NewRow();
                        workRow["Tip"] = tempArray[0];
                        workRow["AppName"] = tempArray[1];
                        workRow["Path"] = tempArray[2];
                        workRow["Version"] = tempArray[3];
                        workRow["DateVersion"] = tempArray[4];
                        dtAppInfo.Rows.Add(workRow);
                    }
                }
            }
            return dtAppInfo.Rows.Count;
        }
        #region Try To Convert
        /// <summary>
        /// A value that cannot be parsed returns 0 with the exception message in sMsg. Because a
        /// real 0 also returns 0, callers must check sMsg to tell the two apart. Parsing uses the
        /// current culture.
        /// </summary>
        public static double TryConvertToDouble(String inStr, out String sMsg)
        {
            sMsg = "";
            double dWrkRe = 0;
            try
            {
                dWrkRe = Convert.ToDouble(inStr);
            }
            catch (Exception ex)
            {
                sMsg = ex.Message.ToString();
            }
            return dWrkRe;

        }
        #endregion
        #endregion
    }

}
