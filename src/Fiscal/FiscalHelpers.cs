/*
 * Parses descriptor files whose lines start with a four-character code beginning with D, and loads
 * each line's fixed-width fields into shared static holders: PremisesData, ReceiptFiles,
 * ReceiptData, VatRates, OtherTaxRates, InvoiceHeader, RegistrySettings and AppState. It then
 * sends one of three SOAP requests through TlsSoap: an invoice, a business premise or an echo.
 * ReadInFiles feeds the *.in files of AppState.sInDir to SendOneInFile, oldest first.
 * SendOneInFile parses them through the GetDxxx methods and then builds the invoice itself or
 * hands off to CallPprostor or CallEcho. Each result becomes one line in an .out file, and the
 * input is deleted or moved to .err or .inw; RenameInwFiles and RenameOneInwFilesByName later
 * rename .inw files back to .in for another attempt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using FUSSoap.Shema;

namespace FUSSoap.Fiscal
{
    /// <summary>
    /// Holds no fields of its own. Values pass between the parsers, SendOneInFile, CallPprostor and
    /// CallEcho only through static members of the holder classes, so one file must be fully parsed
    /// and sent before the next one is started.
    /// </summary>
    public static class FiscalHelpers
    {
        /// <summary>
        /// Formats the value as yyyy-MM-ddTHH:mm:ss, with no fraction and no offset, whatever its
        /// Kind. Each part is zero-padded by ToString with D4 or D2 before being placed, so hour 7,
        /// minute 5 and second 0 become 07:05:00.
        /// </summary>
        public static string FormatirajDatumVrijeme(DateTime dtv)
        {
            // The alignment widths 4 and 2 in the format string never add spaces, because the D4
            // and D2 strings are already at least that long.
            string sDD = String.Format("{0,4}-{1,2}-{2,2}T{3,2}:{4,2}:{5,2}",
            dtv.Year.ToString("D4"), dtv.Month.ToString("D2"), dtv.Day.ToString("D2"), 
            dtv.Hour.ToString("D2"), dtv.Minute.ToString("D2"), dtv.Second.ToString("D2"));
            return sDD;
        }
        /// <summary>
        /// Date only, as yyyy-MM-dd, with the same zero padding as FormatirajDatumVrijeme; a month
        /// of 3 and a day of 9 give -03-09 after the year.
        /// </summary>
        public static string FormatirajDatum(DateTime dtv)
        {
            string sDD = string.Format("{0,4}-{1,2}-{2,2}",dtv.Year.ToString("D4"), dtv.Month.ToString("D2"), dtv.Day.ToString("D2"));
            return sDD;
        }
        /// <summary>
        /// Same as FormatirajDatum with a dot appended, so the result is always eleven characters
        /// long.
        /// </summary>
        public static string FormatirajDatumPika(DateTime dtv)
        {
            string sDD = string.Format("{0,4}-{1,2}-{2,2}.", dtv.Year.ToString("D4"), dtv.Month.ToString("D2"), dtv.Day.ToString("D2"));
            return sDD;
        }
        
        /// <summary>
        /// Uses DateTime.Now, so the stamp is the machine's local time. The invoice request header
        /// built in SendOneInFile and the first line written by SavePrijavaPpToFile both take their
        /// time from here.
        /// </summary>
        public static string DohvatiFormatiranoTrenutnoDatumVrijeme()
        {
            return FormatirajDatumVrijeme(DateTime.Now);
        }
        /// <summary>
        /// Gives the same output as FormatirajDatumVrijeme for the given value.
        /// </summary>
        public static string GetFormatDateTime(DateTime dt)
        {
            return FormatirajDatumVrijeme(dt);
        }
        /// <summary>
        /// Only a null or empty message is replaced with the fixed text; any other value, including
        /// one made only of spaces, is left as it is.
        /// </summary>
        public static void FormatirajEchoPoruku(ref string poruka)
        {
            if (string.IsNullOrEmpty(poruka))
            {
                poruka = "Odziv FURS strežnika je ok.";
            }
        }
        /// <summary>
        /// Returns the eight-character tax number read from the Subject of the certificate that
        /// potpis.DohvatiCertifikat finds for the given name. It returns an empty string when the
        /// name is empty, when no certificate comes back, or when the extracted text is not exactly
        /// eight characters. A null argument throws at the Length check.
        /// </summary>
        public static string DohvatiOibIzCertifikata(string certificateSubject)
        {
            if (certificateSubject.Length == 0) { return ""; }
            string strOIB = "";
            X509Certificate2 certificate = potpis.DohvatiCertifikat(certificateSubject);
            if (certificate != null)
            {
                // Splits the subject on '=', takes the fourth piece and keeps the text before its
                // first comma. For CN=A, O=B, SERIALNUMBER=12345678, C=SI the pieces are CN, "A,
                // O", "B, SERIALNUMBER", "12345678, C" and SI, so the result is 12345678. A
                // subject with fewer than three '=' signs throws IndexOutOfRangeException, which
                // is not caught here.
                strOIB = certificate.Subject.Trim().Split('=')[3].Trim().Split(',')[0].Trim();
                // Length is the only check, so any eight-character piece is accepted whether or
                // not it is made of digits.
                if (strOIB.Length != 8)
                {
                    strOIB = "";
                }
            }
            return strOIB;
        }
        /// <summary>
        /// Signs sZaPotpis with the private key of the certificate named by
        /// RegistrySettings.PrivateCertName. It returns the MD5 of the signature as 32 lowercase
        /// hex characters. Every failure returns an empty string instead of throwing: a missing
        /// certificate, a certificate without a private key, or an exception while signing.
        /// </summary>
        public static string ZastitniKodIzracun(string certificateSubject, string sZaPotpis)
        {
            string sVr = "";
            X509Certificate2 certificate = potpis.DohvatiCertifikat(RegistrySettings.PrivateCertName);
            if (certificate == null) { return ""; }
            if (certificate.HasPrivateKey)
            {
                try
                {
                    // The cast needs the key to be an RSACryptoServiceProvider. A key of another
                    // type makes the cast throw, and the general catch below turns that into an
                    // empty result.
                    RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)certificate.PrivateKey;
                    // Encoding.ASCII replaces each character outside the ASCII range with '?', so
                    // text with accented letters is signed in that replaced form.
                    byte[] dataBytes = Encoding.ASCII.GetBytes(sZaPotpis);
                    // SignData hashes the bytes with SHA-1 and signs the hash with PKCS#1 v1.5
                    // padding. That padding gives the same signature for the same input and key,
                    // so the MD5 over the signature is repeatable as well.
                    byte[] bytes = rsa.SignData(dataBytes, new SHA1CryptoServiceProvider());
                    sVr = FiscalHelpers.GetMD5Hash(MD5.Create(), bytes);
                }
                catch (CryptographicException)
                {
                    return "";
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else
            {
                return "";
            }

            return sVr;
        }
        /// <summary>
        /// Encrypts the UTF-8 bytes of sZaPotpis with the RSA key of the certificate named by
        /// RegistrySettings.PrivateCertName and Base64-encodes the result. It returns the MD5 hex
        /// of that Base64 text. On failure it shows a message box instead of throwing and leaves
        /// the Base64 text empty; the method then returns the MD5 of an empty string, a fixed
        /// 32-character value, rather than an empty string.
        /// </summary>
        public static string EncryptString(string certificateSubject, string sZaPotpis)
        {
            string sVrati = "";

            X509Certificate2 certificate = potpis.DohvatiCertifikat(RegistrySettings.PrivateCertName);
            if (certificate != null)
            {
                if (certificate.HasPrivateKey)
                {
                    try
                    {
                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)certificate.PrivateKey;
                        Byte[] bytesToEncrypt = Encoding.UTF8.GetBytes(sZaPotpis);
                        // The second argument selects OAEP padding, which adds random bytes. Two
                        // calls with the same text therefore give different ciphertexts and
                        // different returned hashes.
                        Byte[] encryptedBytes = rsa.Encrypt(bytesToEncrypt, true);
                        sVrati = Convert.ToBase64String(encryptedBytes);
                        DecryptString(certificate, sVrati);
                    }
                    catch (CryptographicException ex)
                    {
                        MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Reached on every path, including a missing certificate or one without a private key,
            // so the return value is always 32 lowercase hex characters.
            string md5Return = GetMD5Hash(sVrati);
            return md5Return;
        }
        /// <summary>
        /// Reverses EncryptString's steps: it Base64-decodes the text, decrypts it with OAEP using
        /// the certificate's private key, and reads the bytes as UTF-8. Any failure, including
        /// invalid Base64 or a key of another type, shows a message box captioned with the
        /// exception type and returns an empty string.
        /// </summary>
        private static string DecryptString(X509Certificate2 cert, string encrypted)
        {
            string sVrati = "";
            try
            {
                RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PrivateKey;
                Byte[] bytesToDecrypt = Convert.FromBase64String(encrypted);
                Byte[] decryptedBytes = rsa.Decrypt(bytesToDecrypt, true);
                sVrati = Encoding.UTF8.GetString(decryptedBytes);

            }
            catch (CryptographicException ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sVrati;
        }
        /// <summary>
        /// Hashes the ASCII bytes of the input with MD5 and writes each of the 16 hash bytes as two
        /// lowercase hex digits, so the result is always 32 characters; a byte of 10 becomes 0a. A
        /// null input throws from GetBytes.
        /// </summary>
        public static string GetMD5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = Encoding.ASCII.GetBytes(input);
            byte[] hash = md5Hash.ComputeHash(data);
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sBuilder.Append(hash[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// Same hex formatting as the string overload, but over raw bytes and with an MD5 instance
        /// supplied by the caller; ZastitniKodIzracun uses it to hash the signature bytes.
        /// </summary>
        private static string GetMD5Hash(MD5 md5Hash, byte[] input)
        {
            byte[] data = md5Hash.ComputeHash(input);
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }
        /// <summary>
        /// Appends one entry to a daily log file named after the current local date in yyyyMMdd
        /// form, under grandParent\FU-LOG. File.AppendText creates the file when needed, but the
        /// folder must already exist or the call throws.
        /// </summary>
        public static void TrcLog(string sDesc, string sLogString)
        {
            string ss = string.Format("{0:yyyyMMdd}", DateTime.Now);
            AppState.bSnimanje = false; /* DISABLE LOGIRANJE XML-a */
            // bParseID is set just before each invoice or premise send. The first TrcLog call
            // after that passes the logged text to PXml with the MessageID tags and, when PXml
            // returns true, stores XmlParseState.sMid in sIdMessage. The flag is cleared at once
            // so later entries cannot overwrite the value. If no tag is found, sIdMessage stays
            // empty, and the MessageID comparison in SendOneInFile or CallPprostor then fails.
            if (AppState.bParseID)
            {
                AppState.sIdMessage = "";
                AppState.bParseID = false;
                if (AppUtilities.PXml(sLogString, "<fu:MessageID>", "</fu:MessageID>", "", "", 0))
                {
                    AppState.sIdMessage = XmlParseState.sMid;
                }
            }
            using (StreamWriter w = File.AppendText(AppState.grandParent + "\\FU-LOG\\" + ss + ".log"))
            {
                // Each entry is the description, a space and the text, followed by a line holding
                // only --, which separates entries in the file.
                w.WriteLine("{0} {1}\r\n--", sDesc, sLogString);
                w.Flush();
                w.Close();
            }            
        }
        /// <summary>
        /// Appends one line, the description directly followed by the text, to the given file in
        /// code page 1250. SendOneInFile uses it to add D155 plus 1, that is D1551, to an input
        /// file before moving it to .inw. On the next pass GetD155 then reads 1, and the invoice
        /// goes out as a subsequent submission.
        /// </summary>
        public static void TrcAddToFile(string sDesc, string sPathFull, string sLogString)
        {
            using (TextWriter tw = new StreamWriter(sPathFull, true, Encoding.GetEncoding(1250)))
            {
                tw.WriteLine("{0}{1}", sDesc, sLogString);
                tw.Flush();
                tw.Close();
            }            
        }
        /// <summary>
        /// Overwrites the given file with a single line, the description directly followed by the
        /// text. TrcOutLog("D299", out, "8Format error - ??") leaves the file holding D2998Format
        /// error - ??. Every .out file in this class is written here, so each .out holds only the
        /// latest result for its input.
        /// </summary>
        public static void TrcOutLog(string sDesc, string sPathFull, string sLogString)
        {
            using (TextWriter tw = new StreamWriter( sPathFull, false, Encoding.GetEncoding(1250)))
            {
                tw.WriteLine("{0}{1}", sDesc, sLogString);
                tw.Flush();
                tw.Close();
            }            
        }
        /// <summary>
        /// Appends a readable block describing the business premise just registered, one labelled
        /// value per line, to a fixed text file under grandParent\FU-LOG. CallPprostor calls it
        /// after a response whose MessageID matches the one sent, once IdPrijavePP has been set.
        /// </summary>
        public static void SavePrijavaPpToFile()
        {
            string sd = DohvatiFormatiranoTrenutnoDatumVrijeme();
            using (StreamWriter w = File.AppendText(AppState.grandParent + "\\FU-LOG\\prijavo in urejanje PP.txt"))
            {
                w.WriteLine("{0}  {1}", sd, "ID prijavo in urejanje PP       = " + PremisesData.IdPrijavePP + " - IDŠT:" + RegistrySettings.OwnerTaxId);
                // After the first line the timestamp column is replaced by spaces, so the
                // remaining labels form an indented block under it.
                sd = "                    ";
                w.WriteLine("{0}  {1}", sd, "Oznaka poslovnih prostorov      = " + PremisesData.OznakaPoslProstora);
                w.WriteLine("{0}  {1}", sd, "Druge vrste poslovnih prostorov = " + PremisesData.OstaliTipoviAdrese );
                w.WriteLine("{0}  {1}", sd, "Številka katastrske občine      = " + PremisesData.sKatasStevPP);
                w.WriteLine("{0}  {1}", sd, "Številka stavbe                 = " + PremisesData.sStevStavbePP);
                w.WriteLine("{0}  {1}", sd, "Številka dela stavbe            = " + PremisesData.sStevDelaStavbePP);
                w.WriteLine("{0}  {1}", sd, "Naslov poslovnega prostora      = " + PremisesData.sNaslovPP);
                w.WriteLine("{0}  {1}", sd, "Ulica                           = " + PremisesData.Ulica);
                w.WriteLine("{0}  {1}", sd, "Hišna številka                  = " + PremisesData.KucniBroj);
                w.WriteLine("{0}  {1}", sd, "Dodatek hišna številka          = " + PremisesData.DodatakNaKB);
                w.WriteLine("{0}  {1}", sd, "Naselje                         = " + PremisesData.Naselje);
                w.WriteLine("{0}  {1}", sd, "Pošta                           = " + PremisesData.sPosta);
                w.WriteLine("{0}  {1}", sd, "Pošta številka                  = " + PremisesData.BrojPoste);
                w.WriteLine("{0}  {1}", sd, "Datum prijava                   = " + PremisesData.DatumPocetkaPrimjene);
                w.WriteLine("{0}  {1}", sd, "Zaprtje poslovnega prostora     = " + PremisesData.OznakaZatvaranja);
                w.WriteLine("{0}  {1}", sd, "Proizvaj. ali vzdrževalec pro.o.= " + PremisesData.sSoftwareInSlo);
                w.WriteLine("{0}  {1}", sd, "Davčna številka proizvajalca    = " + PremisesData.sSoftwareIdstSlo);
                w.WriteLine("{0}  {1}", sd, "Naziv in naslov proizv. ni Slov.= " + PremisesData.sStraniSoft);
                w.WriteLine("{0}  {1}", sd, "Poseben namen                   = " + PremisesData.SpecificnaNamjena);
                w.Flush();
                w.Close();
            }            
        }
        /// <summary>
        /// Creates the folder when it does not exist and returns its DirectoryInfo. Any failure is
        /// logged under D960 with the exception message and then rethrown unchanged, so the caller
        /// still receives the exception.
        /// </summary>
        public static DirectoryInfo GenerirajProvjeriMapu(string mapa)
        {
            DirectoryInfo dirInfo = null;
            try
            {
                dirInfo = new DirectoryInfo(mapa);
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
            }
            catch (Exception ex)
            {
                AppUtilities.TrcLogError("D960", "Greška kod kreiranja mape:{0} " + ex.Message);
                throw;
            }
            return dirInfo;
        }

        /// <summary>
        /// Every GetDxxx parser reads a line whose first four characters are the code and whose
        /// payload starts at index 4. A line too short for its fields sets AppState.bFormatError
        /// and leaves the holders unchanged. Here the payload is the echo text, trimmed, and
        /// bDescEcho makes SendOneInFile send an echo when the file has no invoice header.
        /// </summary>
        public static void GetD120(string line)
        {
            if (line.Length < (4+1))
            {
                AppState.bFormatError = true;
                return;
            }
            AppState.sEchoMessage = line.Substring(4, line.Length - 4).Trim();
            AppState.bDescEcho = true;
        }
        /// <summary>
        /// Layout: an 8-character tax number at index 4, then the premise label from index 12 to
        /// the end; at least one label character is required. For D16912345678PP1 the tax number is
        /// 12345678 and the label is PP1. bDescPProstora routes the file to CallPprostor when it
        /// has no invoice header and no echo.
        /// </summary>
        public static void GetD169(string line)
        {
            if (line.Length < (4 + 8 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.PremisesOwnerTaxId = line.Substring(4, 8).Trim();
            PremisesData.OznakaPoslProstora = line.Substring(12, line.Length - 12).Trim();
            AppState.bDescPProstora = true;
        }
        /// <summary>
        /// Layout: cadastral number in 4 characters from index 4, building number in 5 from index
        /// 8, and building section from index 13 to the end. The minimum length of 14 guarantees
        /// one section character.
        /// </summary>
        public static void GetD170(string line)
        {
            if (line.Length < (4 + 9 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.sKatasStevPP = line.Substring(4, 4).Trim();
            PremisesData.sStevStavbePP = line.Substring(8, 5).Trim();
            PremisesData.sStevDelaStavbePP = line.Substring(13, line.Length - 13).Trim();
        }
        /// <summary>
        /// Layout: house number in 10 characters from index 4, its addition in 10 from index 14,
        /// and the street from index 24 to the end. Each value is trimmed, so padding spaces are
        /// dropped.
        /// </summary>
        public static void GetD171(string line)
        {
            if (line.Length < (4 + 10 + 10 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.KucniBroj = line.Substring(4, 10).Trim();
            PremisesData.DodatakNaKB = line.Substring(14, 10).Trim();
            PremisesData.Ulica = line.Substring(24, line.Length - 24).Trim();
        }
        /// <summary>
        /// Layout: postal code in 4 characters from index 4, post office name in 40 from index 8,
        /// and settlement from index 48 to the end. The minimum of 49 requires at least one
        /// settlement character.
        /// </summary>
        public static void GetD172(string line)
        {
            if (line.Length < (4 + 4 + 40 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.BrojPoste = line.Substring(4,4).Trim();
            PremisesData.sPosta = line.Substring(8,40).Trim();
            PremisesData.Naselje = line.Substring(48,(line.Length-48)).Trim();
        }
        /// <summary>
        /// Only the character at index 4 is read, and anything after it is ignored. A non-blank
        /// value makes CallPprostor clear the address fields and send this character in place of
        /// the property and address data.
        /// </summary>
        public static void GetD173(string line)
        {
            if (line.Length < (4 + 1)) 
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.OstaliTipoviAdrese = line.Substring(4, 1).Trim();
        }
        /// <summary>
        /// Reads exactly ten characters from index 4, the length of the yyyy-MM-dd form that
        /// FormatirajDatum produces. The minimum of 14 is just enough for that, and anything past
        /// index 13 is ignored.
        /// </summary>
        public static void GetD174(string line)
        {
            if (line.Length < (4 + 9 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.DatumPocetkaPrimjene = line.Substring(4, 10).Trim();
        }
        /// <summary>
        /// One character at index 4. CallPprostor accepts it only when it is blank or Z.
        /// </summary>
        public static void GetD175(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.OznakaZatvaranja = line.Substring(4, 1).Trim();
        }
        /// <summary>
        /// Reads exactly 8 characters from index 4, so the minimum length is 12 and anything after
        /// index 11 is ignored. A blank value makes CallPprostor send the D177 name instead.
        /// </summary>
        public static void GetD176(string line)
        {
            if (line.Length < (4 + 8))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.sSoftwareIdstSlo = line.Substring(4, 8).Trim();
        }
        /// <summary>
        /// Takes the rest of the line from index 4. CallPprostor uses it only when the D176 tax
        /// number is blank.
        /// </summary>
        public static void GetD177(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.sStraniSoft = line.Substring(4, (line.Length-4)).Trim();
        }
        /// <summary>
        /// Rest of the line from index 4, sent as the premise's special notes when not empty.
        /// </summary>
        public static void GetD178(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            PremisesData.SpecificnaNamjena = line.Substring(4, (line.Length - 4)).Trim();
        }

        /// <summary>
        /// Invoice header. A 1 at index 4 selects the sales-book branch of SendOneInFile, and any
        /// other character selects the electronic-device branch. The numbering mark sits at index
        /// 5, an 8-character tax number at index 6, and the issue date and time run from index 14
        /// to the end; the minimum of 24 leaves at least ten characters for that date. bDescRacun
        /// makes SendOneInFile treat the file as an invoice whatever other descriptors it holds.
        /// </summary>
        public static void GetD140(string line)
        {
            if (line.Length < (4 + 1 + 1 + 8 + 10))
            {
                AppState.bFormatError = true;
                return;
            }
            if (line.Substring(4, 1) == "1")
            {
                InvoiceHeader.IsVkr = true;
            }
            else
            {
                InvoiceHeader.IsVkr = false;
            }
            InvoiceHeader.OznSlijed = line.Substring(5, 1).Trim();
            InvoiceHeader.HeaderOwnerTaxId = line.Substring(6,8).Trim();
            InvoiceHeader.DatVrijeme = line.Substring(14,line.Length-14).Trim();
            // With enableMoreCert set to 1, the invoice is issued under the header's tax number.
            // The configured certificate name and tax number are first saved in PrivateTmpCertName
            // and oibTmp, and the next SendOneInFile call restores them before parsing its own
            // file. The ZOI calls later in SendOneInFile read this replaced OwnerTaxId.
            if(RegistrySettings.enableMoreCert == "1")
            {
                RegistrySettings.PrivateTmpCertName = RegistrySettings.PrivateCertName;
                RegistrySettings.oibTmp = RegistrySettings.OwnerTaxId;
                RegistrySettings.OwnerTaxId = InvoiceHeader.HeaderOwnerTaxId;

            }
            AppState.bDescRacun = true;
        }
        /// <summary>
        /// Electronic-device identifiers: premise in 20 characters from index 4, device in 20 from
        /// index 24, and invoice number from index 44 to the end. The minimum of 64 gives the
        /// number at least 20 characters, which may still trim to empty; SendOneInFile rejects that
        /// case.
        /// </summary>
        public static void GetD141(string line)
        {
            if (line.Length < (4 + 20 + 20 + 20))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptFiles.OznPosPr = line.Substring(4, 20).Trim();
            ReceiptFiles.DeviceMark = line.Substring(24, 20).Trim();
            ReceiptFiles.ReceiptMarkNumber = line.Substring(44, line.Length - 44).Trim();
        }
        /// <summary>
        /// Sales-book identifiers, written into the same three fields as D141 plus bookSerNum. The
        /// invoice number takes 20 characters from index 4, the set number 2 from index 24, the
        /// serial number 12 from index 26, and the premise runs from index 38 to the end. Whichever
        /// of D141 and D142 comes later in the file wins for the shared fields.
        /// </summary>
        public static void GetD142(string line)
        {
            if (line.Length < (4 + 20 + 2 + 12 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptFiles.ReceiptMarkNumber = line.Substring(4, 20).Trim();
            ReceiptFiles.DeviceMark = line.Substring(24, 2).Trim();
            ReceiptFiles.bookSerNum = line.Substring(26, 12).Trim();
            ReceiptFiles.OznPosPr = line.Substring(38, line.Length - 38).Trim();
        }
        /// <summary>
        /// Customer VAT number, rest of the line. An empty value leaves CustomerVATNumberSpecified
        /// unset in the request.
        /// </summary>
        public static void GetD143(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.CustemVatNum = line.Substring(4, line.Length - 4).Trim();
        }
        /// <summary>
        /// Total in 14 characters from index 4 and amount to pay in 14 from index 18, both passed
        /// through StrDec with 2. A returns amount is read from index 32 only when the line is
        /// longer than 32. Otherwise it is set to empty, and the request leaves ReturnsAmount
        /// unspecified.
        /// </summary>
        public static void GetD144(string line)
        {
            if (line.Length < (4 + 14 + 14))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.IznosUkupno = AppUtilities.StrDec(line.Substring(4, 14).Trim(), 2);
            ReceiptData.ZaPlacilo = AppUtilities.StrDec(line.Substring(18, 14).Trim(), 2);
            if (line.Length > 32)
            {
                ReceiptData.ZaPovračil = AppUtilities.StrDec(line.Substring(32, line.Length - 32).Trim(), 2);
            }
            else
            {
                ReceiptData.ZaPovračil = "";
            }
        }
        /// <summary>
        /// Seller tax number, rest of the line; the minimum of 8 needs four payload characters.
        /// When not empty it is sent as TaxesPerSeller.SellerTaxNumber.
        /// </summary>
        public static void GetD145(string line)
        {
            if (line.Length < (4 + 4))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.SellerTaxNum = line.Substring(4, (line.Length-4)).Trim();
        }
        /// <summary>
        /// Each D146 line fills the VatRates slot at index VatCount and then increments it, so
        /// entries keep their file order. Once VatCount exceeds 19, further lines set a format
        /// error, which caps the list at 20 entries in slots 0 to 19. Layout: rate in 5 characters
        /// from index 4, taxable base in 14 from index 9, and tax amount from index 23 to the end.
        /// SendOneInFile turns each slot into one VATType.
        /// </summary>
        public static void GetD146(string line)
        {
            if (line.Length < (4 + 5 + 14 + 1) || AppState.VatCount > 19)
            {
                AppState.bFormatError = true;
                return;
            }
            VatRates.Stopa[AppState.VatCount] = AppUtilities.StrDec(line.Substring(4, 5).Trim(), 2);
            VatRates.Osnovica[AppState.VatCount] = AppUtilities.StrDec(line.Substring(9, 14).Trim(), 2);
            VatRates.Iznos[AppState.VatCount] = AppUtilities.StrDec(line.Substring(23, line.Length - 23).Trim(), 2);
            AppState.VatCount++;
        }
        /// <summary>
        /// Same layout and 20-entry cap as GetD146, but for OtherTaxRates counted by OtherTaxCount.
        /// Each slot becomes one FlatRateCompensationType in the request.
        /// </summary>
        public static void GetD147(string line)
        {
            if (line.Length < (4 + 5 + 14 + 1) || AppState.OtherTaxCount > 19)
            {
                AppState.bFormatError = true;
                return;
            }
            OtherTaxRates.Stopa[AppState.OtherTaxCount] = AppUtilities.StrDec(line.Substring(4, 5).Trim(), 2);
            OtherTaxRates.Osnovica[AppState.OtherTaxCount] = AppUtilities.StrDec(line.Substring(9, 14).Trim(), 2);
            OtherTaxRates.Iznos[AppState.OtherTaxCount] = AppUtilities.StrDec(line.Substring(23, line.Length - 23).Trim(), 2);
            AppState.OtherTaxCount++;
        }
        /// <summary>
        /// Single amount from index 4, passed through StrDec with 2. When not empty it is sent as
        /// TaxesPerSeller.OtherTaxesAmount with its Specified flag set.
        /// </summary>
        public static void GetD148(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.OtherTaxesAmount = AppUtilities.StrDec(line.Substring(4, line.Length - 4).Trim(), 2);
        }
        /// <summary>
        /// Single amount from index 4 through StrDec. When not empty it is sent as
        /// TaxesPerSeller.ExemptVATTaxableAmount.
        /// </summary>
        public static void GetD149(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.OprostDobav = AppUtilities.StrDec(line.Substring(4, line.Length - 4).Trim(), 2);
        }
        /// <summary>
        /// Single amount from index 4 through StrDec. When not empty it is sent as
        /// TaxesPerSeller.ReverseVATTaxableAmount.
        /// </summary>
        public static void GetD150(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.dobavPo76ClZak = AppUtilities.StrDec(line.Substring(4, line.Length - 4).Trim(), 2);
        }
        /// <summary>
        /// Single amount from index 4 through StrDec. When not empty it is sent as
        /// TaxesPerSeller.NontaxableAmount.
        /// </summary>
        public static void GetD151(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.neondavDobav = AppUtilities.StrDec(line.Substring(4, line.Length - 4).Trim(), 2);
        }
        /// <summary>
        /// Single amount from index 4 through StrDec. When not empty it is sent as
        /// TaxesPerSeller.SpecialTaxRulesAmount.
        /// </summary>
        public static void GetD152(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.dobavPosebUred = AppUtilities.StrDec(line.Substring(4, line.Length - 4).Trim(), 2);
        }
        /// <summary>
        /// Operator tax number, rest of the line. The electronic-device branch sends it as
        /// OperatorTaxNumber, or sets ForeignOperator when it trims to empty.
        /// </summary>
        public static void GetD153(string line)
        {
            if (line.Length < (4 + 8))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.OibOper = line.Substring(4, (line.Length - 4)).Trim();
        }
        /// <summary>
        /// Protected code supplied by the file; the minimum of 36 needs 32 payload characters.
        /// SendOneInFile keeps the code only when it is exactly 32 characters after trimming;
        /// otherwise it computes one with ZOI.Izracunaj.
        /// </summary>
        public static void GetD154(string line)
        {
            if (line.Length < (4 + 32))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.ZastKod = line.Substring(4, (line.Length - 4)).Trim();
        }
        /// <summary>
        /// NakDost is set only when the payload trims to exactly 1. SendOneInFile appends D1551 to
        /// an input before moving it to .inw. A retried invoice therefore arrives here with NakDost
        /// true, is sent as a subsequent submission, and ends with status 4 instead of 0.
        /// </summary>
        public static void GetD155(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            if (line.Substring(4, (line.Length - 4)).Trim() == "1")
            {
                ReceiptData.NakDost = true;
            }
            else
            {
                ReceiptData.NakDost = false;
            }
        }
        /// <summary>
        /// Reference to an earlier electronic-device invoice: premise, device and number take 20
        /// characters each from indices 4, 24 and 44, followed by its issue date and time from
        /// index 64. The minimum of 83 leaves 19 characters for that value, the length of the
        /// yyyy-MM-ddTHH:mm:ss form.
        /// </summary>
        public static void GetD156(string line)
        {
            if (line.Length < (4 + 20 + 20 + 20 + 19))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.RefBlg = true;
            ReceiptData.RefBlgPP = line.Substring(4, 20).Trim();
            ReceiptData.RefBlgOznaka = line.Substring(24, 20).Trim();
            ReceiptData.RefBlgRacun = line.Substring(44, 20).Trim();
            ReceiptData.RefBlgDatTime = line.Substring(64, (line.Length - 64)).Trim();
        }
        /// <summary>
        /// Reference to an earlier sales-book invoice, with the D142 widths: number 20, set 2,
        /// serial 12, then the date from index 38. SendOneInFile rejects a file that holds both a
        /// D156 and a D157 line.
        /// </summary>
        public static void GetD157(string line)
        {
            if (line.Length < (4 + 20 + 2 + 12 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.RefVkr = true;
            ReceiptData.RefVkrRacun = line.Substring(4, 20).Trim();
            ReceiptData.RefVkrSetBr = line.Substring(24, 2).Trim();
            ReceiptData.RefVkrSerijBr = line.Substring(26, 12).Trim();
            ReceiptData.RefVkrDatum = line.Substring(38, (line.Length - 38)).Trim();
        }
        /// <summary>
        /// Special notes for the invoice, rest of the line; sent only when not empty.
        /// </summary>
        public static void GetD158(string line)
        {
            if (line.Length < (4 + 1))
            {
                AppState.bFormatError = true;
                return;
            }
            ReceiptData.SpecNamj = line.Substring(4, (line.Length - 4)).Trim();
        }        
        /// <summary>
        /// A line shorter than five characters is skipped without a format error. A 0 at index 4
        /// switches the current file to off-line handling: the electronic-device branch writes only
        /// the protected codes and deletes the input without sending. SendOneInFile clears bOffLine
        /// at its start, so the switch lasts for one file; any other value leaves the flag as it
        /// is.
        /// </summary>
        public static void GetD180(string line)
        {
            if(line.Length < (4+1)){
                return;
            }
            AppState.TempValueOne = line.Substring(4, 1).Trim();
            if (AppState.TempValueOne == "0")
            {
                RegistrySettings.bOffLine = true;
                AppUtilities.TrcLogError("D180", " 0 -> Promjena moda u OFF-LINE");
            }
        }
        /// <summary>
        /// Switches certificate and tax number for this file. The 8-character value at index 4
        /// becomes OwnerTaxId, and the rest from index 12 becomes PrivateCertName. The previous
        /// values are saved first so that SendOneInFile can restore them at the start of the next
        /// file.
        /// </summary>
        public static void GetD190(string line)
        {
            /*
                    D190IDŠT12345678Naziv potrdila za podpisovanje
             */
            if (line.Length < (4 + 8 + 1) /* D190-ID:8-N:X */ )
            {
                AppState.bFormatError = true;
                return;
            }
            RegistrySettings.PrivateTmpCertName = RegistrySettings.PrivateCertName;
            RegistrySettings.oibTmp = RegistrySettings.OwnerTaxId;
            RegistrySettings.OwnerTaxId = "";
            RegistrySettings.PrivateCertName = "";
            RegistrySettings.OwnerTaxId = line.Substring(4, 8).Trim();
            RegistrySettings.PrivateCertName = line.Substring(12, line.Length - 12).Trim();

        }
        /// <summary>
        /// Processes one input file from start to finish. It clears per-file flags, derives the
        /// output, error and wait paths, parses the leading D lines, and then either hands off to
        /// CallEcho or CallPprostor, writes a format or validation error, or builds, sends and
        /// evaluates an invoice. The first character of the .out line is the status: 8 for a format
        /// or validation error, 0 or 4 for an accepted invoice, 3 for a rejection moved to .err,
        /// and 1 for an off-line result or a file set aside in .inw for retry.
        /// </summary>
        public static void SendOneInFile(string sPath)
        {
            // bOffLine is cleared so that a D180 in one file does not carry over into the next.
            // ClearRacunParams and Clear_rpro run before any line is parsed, since the parsers
            // only overwrite fields their own lines carry.
            RegistrySettings.bOffLine = false;
            AppState.bFormatError = false;
            AppState.bDescRacun = false;
            AppUtilities.ClearRacunParams();
            AppUtilities.Clear_rpro();
            // Undoes a certificate or tax-number switch made by D140 or D190 in the previous file;
            // oibTmp is non-empty only after such a switch.
            if (RegistrySettings.oibTmp.Length > 0)
            {
                RegistrySettings.PrivateCertName = RegistrySettings.PrivateTmpCertName;
                RegistrySettings.OwnerTaxId = RegistrySettings.oibTmp;
                RegistrySettings.PrivateTmpCertName = "";
                RegistrySettings.oibTmp = "";
            }
            // Path parts are uppercased. For an input named r17.in the body is R17 and the
            // extension .IN, and the derived files are FU-OUT\R17.out, FU-IN\R17.err and
            // FU-IN\R17.inw under grandParent. Later checks compare the extension with .IN, which
            // is why its case is normalised.
            ReceiptFiles.sFilePath = sPath;
            ReceiptFiles.sFileBody = Path.GetFileName(sPath).ToUpper();
            int p = ReceiptFiles.sFileBody.LastIndexOf(".");
            if( p >=  0){
                ReceiptFiles.sFileExt = ReceiptFiles.sFileBody.Substring(p, ReceiptFiles.sFileBody.Length - p).ToUpper();
                ReceiptFiles.sFileBody = ReceiptFiles.sFileBody.Substring(0, p);
            }
            ReceiptFiles.sFileOut = AppState.grandParent + "\\FU-OUT\\" + ReceiptFiles.sFileBody + ".out";
            ReceiptFiles.sFileNameErr = AppState.grandParent + "\\FU-IN\\" + ReceiptFiles.sFileBody + ".err";
            ReceiptFiles.sFileWait = AppState.grandParent + "\\FU-IN\\" + ReceiptFiles.sFileBody + ".inw";
            // A file that has disappeared since it was listed is skipped without writing any
            // output.
            if (!File.Exists(ReceiptFiles.sFilePath))
            {
                return;
            }
            // Read with the system default encoding. Both using blocks end before any delete or
            // move below, so the input is closed by then.
            using (FileStream fs = new FileStream(ReceiptFiles.sFilePath, FileMode.Open))
            using (StreamReader sr = new StreamReader(fs, Encoding.Default))
            {

                // Lines are read until the first empty line, the end of the file, or a line not
                // starting with D; anything after that point is ignored. A D line shorter than
                // four characters makes Substring throw, which ReadInFiles catches and routes
                // through RenameExceptFiles. Unknown D codes are skipped silently.
                while (true)
                {
                    string line = sr.ReadLine();
                    if (string.IsNullOrEmpty(line))
                    {
                        break;
                    }
                    if (line[0] != 'D')
                    {
                        break;
                    }
                    // Codes are matched exactly. A repeated code overwrites the fields set by its
                    // earlier line, except D146 and D147, which fill the next slot.
                    string kod = line.Substring(0, 4);
                    if (kod == "D120")
                    {
                        GetD120(line);
                    }
                    else if (kod == "D140")
                    {
                        GetD140(line);
                    }
                    else if (kod == "D141")
                    {
                        GetD141(line);
                    }
                    else if (kod == "D142")
                    {
                        GetD142(line);
                    }
                    else if (kod == "D143")
                    {
                        GetD143(line);
                    }
                    else if (kod == "D144")
                    {
                        GetD144(line);
                    }
                    else if (kod == "D145")
                    {
                        GetD145(line);
                    }
                    else if (kod == "D146")
                    {
                        GetD146(line);
                    }
                    else if (kod == "D147")
                    {
                        GetD147(line);
                    }
                    else if (kod == "D148")
                    {
                        GetD148(line);
                    }
                    else if (kod == "D149")
                    {
                        GetD149(line);
                    }
                    else if (kod == "D150")
                    {
                        GetD150(line);
                    }
                    else if (kod == "D151")
                    {
                        GetD151(line);
                    }
                    else if (kod == "D152")
                    {
                        GetD152(line);
                    }
                    else if (kod == "D153")
                    {
                        GetD153(line);
                    }
                    else if (kod == "D154")
                    {
                        GetD154(line);
                    }
                    else if (kod == "D155")
                    {
                        GetD155(line);
                    }
                    else if (kod == "D156")
                    {
                        GetD156(line);
                    }
                    else if (kod == "D157")
                    {
                        GetD157(line);
                    }
                    else if (kod == "D158")
                    {
                        GetD158(line);
                    }
                    else if (kod == "D180")
                    {
                        GetD180(line);
                    }
                    else if (kod == "D169")
                    {
                        GetD169(line);
                    }
                    else if (kod == "D170")
                    {
                        GetD170(line);
                    }
                    else if (kod == "D171")
                    {
                        GetD171(line);
                    }
                    else if (kod == "D172")
                    {
                        GetD172(line);
                    }
                    else if (kod == "D173")
                    {
                        GetD173(line);
                    }
                    else if (kod == "D174")
                    {
                        GetD174(line);
                    }
                    else if (kod == "D175")
                    {
                        GetD175(line);
                    }
                    else if (kod == "D176")
                    {
                        GetD176(line);
                    }
                    else if (kod == "D177")
                    {
                        GetD177(line);
                    }
                    else if (kod == "D178")
                    {
                        GetD178(line);
                    }
                    else if (kod == "D190")
                    {
                        GetD190(line);
                    }
                }
            }
            // Without a D140 header, the file is treated as an echo if D120 was seen, otherwise as
            // a premise if D169 was seen, in that order. With neither and no format error, the
            // method returns, leaving the input in place and writing no .out. A format error in an
            // echo or premise file does not stop the hand-off, because these checks come first.
            if (!AppState.bDescRacun)
            {
                if (AppState.bDescEcho)
                {
                    CallEcho(AppState.sEchoMessage);
                    return;
                }
                if (AppState.bDescPProstora)
                {
                    CallPprostor();
                    return;
                }
                if (!AppState.bFormatError)
                {
                    return;
                }
            }
            // The old .err is deleted first, because File.Move throws when the target exists.
            // D2998Format error - ?? is then written to .out, and the input is moved to .err only
            // once the .out exists.
            if (AppState.bFormatError)
            {
                if (File.Exists(ReceiptFiles.sFileNameErr))
                {
                    File.Delete(ReceiptFiles.sFileNameErr);
                }
                string sOutPut = string.Format("{0}{1}", "8", "Format error - ??");
                FiscalHelpers.TrcOutLog("D299", ReceiptFiles.sFileOut, sOutPut);
                if (File.Exists(ReceiptFiles.sFileOut))
                {
                    File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileNameErr);
                }
                return;
            }
            // Header checks. Each failed check overwrites TempValueOne, so when several fail only
            // the last message in this order is reported.
            AppState.TempValueOne = "";
            /* CHECK ERROR MESSAGE */
            XmlDocument doc = new XmlDocument();
            // The tax number must be exactly eight characters and the date at least ten.
            if (InvoiceHeader.HeaderOwnerTaxId.Length != 8)
            {
                AppState.TempValueOne = " Davčna številka zavezanca ?";
            }
            if (InvoiceHeader.DatVrijeme.Length < 10)
            {
                AppState.TempValueOne = "Datum ?";
            }
            if (string.IsNullOrEmpty(ReceiptData.IznosUkupno))
            {
                AppState.TempValueOne = "Ni začel skupni znesek računov ?";
            }
            if (string.IsNullOrEmpty(ReceiptData.ZaPlacilo))
            {
                AppState.TempValueOne = "Ni začel skupni znesek za plačilo ?";
            }
            // A D156 reference and a D157 reference cannot both appear in one file.
            if(ReceiptData.RefVkr && ReceiptData.RefBlg)
            {
                AppState.TempValueOne = "Error reference deskritor spremebe računa ?";
            }
            if (AppState.TempValueOne.Length > 0)
            {
                if (File.Exists(ReceiptFiles.sFileNameErr))
                {
                    File.Delete(ReceiptFiles.sFileNameErr);
                }
                // Error line layout: status 8, then the protected code right-aligned in 32
                // columns, ZastKod10 in 60, the fixed text EOR - Errro in 36, code D970 in 4, and
                // the unpadded message. The 11-character fixed text gets 25 leading spaces. A
                // value longer than its column is not cut, so it shifts every later column.
                string sOutPut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "8", ReceiptData.ZastKod, ReceiptData.ZastKod10, "EOR - Errro", "D970", AppState.TempValueOne);
                FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOutPut);
                if (File.Exists(ReceiptFiles.sFileOut))
                {
                    File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileNameErr);
                }
                return;
            }
            // Sales-book branch. A missing or short identifier shows a message box and returns
            // without writing .out or moving the input, so the file stays in the input folder.
            // MessageBox.Show waits until the box is closed.
            if (InvoiceHeader.IsVkr)
            {
                if (ReceiptFiles.ReceiptMarkNumber.Length == 0)
                {
                    MessageBox.Show("Zaporedna številka računa ?");
                    return;
                }
                if (ReceiptFiles.DeviceMark.Length < 2)
                {
                    MessageBox.Show("Številka seta računa iz vezane knjige računov Min=2 ?");
                    return;
                }
                // bookSerNum comes from a 12-character field and is trimmed, so any leading or
                // trailing blank in it fails this check.
                if (ReceiptFiles.bookSerNum.Length < 12)
                {
                    MessageBox.Show("Serijska številka vezane knjige računov Min=12 ?");
                    return;
                }
                if (ReceiptFiles.OznPosPr.Length == 0)
                {
                    MessageBox.Show("Poslovni prostor ?");
                    return;
                }
                if (AppState.TempValueOne.Length > 0)
                {
                    if (File.Exists(ReceiptFiles.sFileNameErr))
                    {
                        File.Delete(ReceiptFiles.sFileNameErr);
                    }
                    string sOutPut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "8", ReceiptData.ZastKod, ReceiptData.ZastKod10, "EOR - Errro", "D970", AppState.TempValueOne);
                    FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOutPut);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileNameErr);
                    }
                    return;
                }
                // Builds the SalesBookType request. This branch sets no protected code or operator
                // and does not consult dStartOnLine, bOffLine or NakDost.
                SalesBookType oInvoiceReqst = new SalesBookType();
                oInvoiceReqst.TaxNumber = InvoiceHeader.HeaderOwnerTaxId;
                oInvoiceReqst.IssueDate = InvoiceHeader.DatVrijeme;
                SalesBookIdentifierType oIdentifierType = new SalesBookIdentifierType();
                oIdentifierType.InvoiceNumber = ReceiptFiles.ReceiptMarkNumber;
                oIdentifierType.SetNumber = ReceiptFiles.DeviceMark;
                oIdentifierType.SerialNumber = ReceiptFiles.bookSerNum;
                oInvoiceReqst.SalesBookIdentifier = oIdentifierType;
                oInvoiceReqst.BusinessPremiseID = ReceiptFiles.OznPosPr;
                if (ReceiptData.CustemVatNum.Length > 0)
                {
                    oInvoiceReqst.CustomerVATNumber = ReceiptData.CustemVatNum;
                    oInvoiceReqst.CustomerVATNumberSpecified = true;
                }
                oInvoiceReqst.InvoiceAmount = ReceiptData.IznosUkupno;
                if (ReceiptData.ZaPovračil.Length > 0)
                {
                    oInvoiceReqst.ReturnsAmount = ReceiptData.ZaPovračil;
                    oInvoiceReqst.ReturnsAmountSpecified = true;
                }
                else
                {
                    oInvoiceReqst.ReturnsAmountSpecified = false;
                }
                oInvoiceReqst.PaymentAmount = ReceiptData.ZaPlacilo;
                // A TaxesPerSeller block is attached only when at least one tax-related value
                // exists. Each populated branch assigns the same object to the request, so the
                // request carries a single block whatever combination is present.
                if (ReceiptData.SellerTaxNum.Length > 0 || AppState.VatCount > 0 || AppState.OtherTaxCount > 0 || ReceiptData.OtherTaxesAmount.Length > 0
                    || ReceiptData.OprostDobav.Length > 0 || ReceiptData.dobavPo76ClZak.Length > 0 || ReceiptData.neondavDobav.Length > 0 || ReceiptData.dobavPosebUred.Length > 0)
                {
                    TaxesPerSellerType ctaxesPerSellerType = new TaxesPerSellerType();
                    if (ReceiptData.SellerTaxNum.Length > 0)
                    {
                        ctaxesPerSellerType.SellerTaxNumber = ReceiptData.SellerTaxNum;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (AppState.VatCount > 0)
                    {
                        // One VATType per filled VatRates slot, in file order; the flat-rate loop
                        // below does the same for OtherTaxRates.
                        for (int i = 0; i < AppState.VatCount; i++)
                        {
                            VATType cvatType = new VATType();
                            cvatType.TaxRate = VatRates.Stopa[i];
                            cvatType.TaxableAmount = VatRates.Osnovica[i];
                            cvatType.TaxAmount = VatRates.Iznos[i];
                            ctaxesPerSellerType.VAT.Add(cvatType);
                            oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                        }
                    }
                    if (AppState.OtherTaxCount > 0)
                    {
                        for (int i = 0; i < AppState.OtherTaxCount; i++)
                        {
                            FlatRateCompensationType cflatRateCompensationType = new FlatRateCompensationType();
                            cflatRateCompensationType.FlatRateRate = OtherTaxRates.Stopa[i];
                            cflatRateCompensationType.FlatRateTaxableAmount = OtherTaxRates.Osnovica[i];
                            cflatRateCompensationType.FlatRateAmount = OtherTaxRates.Iznos[i];
                            ctaxesPerSellerType.FlatRateCompensation.Add(cflatRateCompensationType);
                            oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;

                        }
                    }
                    if (ReceiptData.OtherTaxesAmount.Length > 0)
                    {
                        ctaxesPerSellerType.OtherTaxesAmount = ReceiptData.OtherTaxesAmount;
                        ctaxesPerSellerType.OtherTaxesAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.OprostDobav.Length > 0)
                    {
                        ctaxesPerSellerType.ExemptVATTaxableAmount = ReceiptData.OprostDobav;
                        ctaxesPerSellerType.ExemptVATTaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.dobavPo76ClZak.Length > 0)
                    {
                        ctaxesPerSellerType.ReverseVATTaxableAmount = ReceiptData.dobavPo76ClZak;
                        ctaxesPerSellerType.ReverseVATTaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.neondavDobav.Length > 0)
                    {
                        ctaxesPerSellerType.NontaxableAmount = ReceiptData.neondavDobav;
                        ctaxesPerSellerType.NontaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.dobavPosebUred.Length > 0)
                    {
                        ctaxesPerSellerType.SpecialTaxRulesAmount = ReceiptData.dobavPosebUred;
                        ctaxesPerSellerType.SpecialTaxRulesAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                }

                // With a D156 reference, the request carries the earlier invoice's identifier and
                // issue time. ReferenceInvoiceSpecified is set either way, following the
                // XmlSerializer Specified pattern that decides whether the element is written.
                if (ReceiptData.RefBlg)
                {
                    oInvoiceReqst.ReferenceInvoiceSpecified = true;
                    SalesBookTypeReferenceInvoice cReferenceInvoice = new SalesBookTypeReferenceInvoice();
                    cReferenceInvoice.ReferenceInvoiceIssueDateTime = ReceiptData.RefBlgDatTime;
                    oInvoiceReqst.ReferenceInvoice = cReferenceInvoice;
                    IdentifierType cRfrinvType = new IdentifierType();
                    cRfrinvType.BusinessPremiseID = ReceiptData.RefBlgPP;
                    cRfrinvType.ElectronicDeviceID = ReceiptData.RefBlgOznaka;
                    cRfrinvType.InvoiceNumber = ReceiptData.RefBlgRacun;
                    oInvoiceReqst.ReferenceInvoice.ReferenceInvoiceIdentifier = cRfrinvType;
                }
                else
                {
                    oInvoiceReqst.ReferenceInvoiceSpecified = false;
                }
                if (ReceiptData.RefVkr)
                {
                    oInvoiceReqst.ReferenceSalesBookSpecified = true;
                    SalesBookTypeReferenceSalesBook cReferenceSalesBook = new SalesBookTypeReferenceSalesBook();
                    cReferenceSalesBook.ReferenceSalesBookIssueDate = ReceiptData.RefVkrDatum;
                    oInvoiceReqst.ReferenceSalesBook = cReferenceSalesBook;
                    SalesBookIdentifierType cSalesBkType = new SalesBookIdentifierType();
                    cSalesBkType.InvoiceNumber = ReceiptData.RefVkrRacun;
                    cSalesBkType.SetNumber = ReceiptData.RefVkrSetBr;
                    cSalesBkType.SerialNumber = ReceiptData.RefVkrSerijBr;
                    oInvoiceReqst.ReferenceSalesBook.ReferenceSalesBookIdentifier = cSalesBkType;
                }
                else
                {
                    oInvoiceReqst.ReferenceSalesBookSpecified = false;
                }
                if (!string.IsNullOrEmpty(ReceiptData.SpecNamj))
                {
                    oInvoiceReqst.SpecialNotes = ReceiptData.SpecNamj;
                }
                // Adds the Id and a header holding the current local time and a new GUID as
                // MessageID. Guid.ToString gives the 36-character hyphenated form, the length the
                // response check below expects.
                InvoiceRequest fInvoiceReqst = new InvoiceRequest();
                fInvoiceReqst.Id = "data";
                fInvoiceReqst.Item = oInvoiceReqst;
                HeaderType cHeaderType = new HeaderType
                {
                    DateTime = DohvatiFormatiranoTrenutnoDatumVrijeme(),
                    MessageID = Guid.NewGuid().ToString()
                };
                fInvoiceReqst.Header = cHeaderType;

                // bParseID makes the next TrcLog call store the sent MessageID in sIdMessage;
                // sIdMessage is cleared here so a stale value cannot match.
                TlsSoap TlsSr = new TlsSoap();
                AppState.bSnimanje = true; /* ENABLE LOGIRANJE XML-a */
                AppState.bParseID = true;
                AppState.sIdMessage = "";
                doc = TlsSr.SendInvoice(fInvoiceReqst, RegistrySettings.PrivateCertName);
            }
            else
            {
                // Electronic-device branch checks, where again the last failing message wins.
                // Unlike the sales-book branch, failures are written to .out and the input moves
                // to .err.
                if (InvoiceHeader.OznSlijed.Length < 1)
                {
                    AppState.TempValueOne = "Način dodelitve številke računa ?";
                }
                if (ReceiptFiles.ReceiptMarkNumber.Length == 0)
                {
                    AppState.TempValueOne = "Zaporedna številka računa ? ?";
                }
                if (ReceiptFiles.DeviceMark.Length == 0)
                {
                    AppState.TempValueOne = "Številka blagajni ? ?";
                }
                if (ReceiptFiles.OznPosPr.Length == 0)
                {
                    AppState.TempValueOne = "Oznaka poslovnog prostora ? ?";
                }
                if (AppState.TempValueOne.Length > 0)
                {
                    if (File.Exists(ReceiptFiles.sFileNameErr))
                    {
                        File.Delete(ReceiptFiles.sFileNameErr);
                    }
                    string sOutPut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "8",
                        ReceiptData.ZastKod, ReceiptData.ZastKod10, "EOR - Errro", "D970", AppState.TempValueOne);
                    FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOutPut);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileNameErr);
                    }
                    return;
                }
                InvoiceType oInvoiceReqst = new InvoiceType();
                oInvoiceReqst.TaxNumber = InvoiceHeader.HeaderOwnerTaxId;
                oInvoiceReqst.IssueDateTime = InvoiceHeader.DatVrijeme;
                // Only C is passed through; every other non-empty mark is sent as B.
                if (InvoiceHeader.OznSlijed == "C")
                {
                    oInvoiceReqst.NumberingStructure = "C";
                }
                else
                {
                    oInvoiceReqst.NumberingStructure = "B";
                }
                IdentifierType oIdentifierType = new IdentifierType();
                oIdentifierType.BusinessPremiseID = ReceiptFiles.OznPosPr; /* OZNAKA POSLOVNOG PROSTORA */
                oIdentifierType.ElectronicDeviceID = ReceiptFiles.DeviceMark; /* OZNAKA NAPRAVE ZA ELEKTRONSKO IZDAVANJE RACUNOV */
                oIdentifierType.InvoiceNumber = ReceiptFiles.ReceiptMarkNumber; /* OZNAKA RACUNA */
                oInvoiceReqst.InvoiceIdentifier = oIdentifierType;
                if (ReceiptData.CustemVatNum.Length > 0)
                {
                    oInvoiceReqst.CustomerVATNumber = ReceiptData.CustemVatNum;
                    oInvoiceReqst.CustomerVATNumberSpecified = true;
                }
                oInvoiceReqst.InvoiceAmount = ReceiptData.IznosUkupno;
                if (ReceiptData.ZaPovračil.Length > 0)
                {
                    oInvoiceReqst.ReturnsAmount = ReceiptData.ZaPovračil;
                    oInvoiceReqst.ReturnsAmountSpecified = true;
                }
                else
                {
                    oInvoiceReqst.ReturnsAmountSpecified = false;
                }
                oInvoiceReqst.PaymentAmount = ReceiptData.ZaPlacilo;
                if (ReceiptData.SellerTaxNum.Length > 0 || AppState.VatCount > 0 || AppState.OtherTaxCount > 0 || ReceiptData.OtherTaxesAmount.Length > 0
                    || ReceiptData.OprostDobav.Length > 0 || ReceiptData.dobavPo76ClZak.Length > 0 || ReceiptData.neondavDobav.Length > 0 || ReceiptData.dobavPosebUred.Length > 0) 
                {
                    TaxesPerSellerType ctaxesPerSellerType = new TaxesPerSellerType();
                    if (ReceiptData.SellerTaxNum.Length > 0)
                    {
                        ctaxesPerSellerType.SellerTaxNumber = ReceiptData.SellerTaxNum;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    };
                    if (AppState.VatCount > 0)
                    {
                        for (int i = 0; i < AppState.VatCount; i++)
                        {
                            VATType cvatType = new VATType();
                            cvatType.TaxRate = VatRates.Stopa[i];
                            cvatType.TaxableAmount = VatRates.Osnovica[i];
                            cvatType.TaxAmount = VatRates.Iznos[i];
                            ctaxesPerSellerType.VAT.Add(cvatType);
                            oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                        }
                    }
                    if (AppState.OtherTaxCount > 0)
                    {
                        for (int i = 0; i < AppState.OtherTaxCount; i++)
                        {
                            FlatRateCompensationType cflatRateCompensationType = new FlatRateCompensationType();
                            cflatRateCompensationType.FlatRateRate = OtherTaxRates.Stopa[i];
                            cflatRateCompensationType.FlatRateTaxableAmount = OtherTaxRates.Osnovica[i];
                            cflatRateCompensationType.FlatRateAmount = OtherTaxRates.Iznos[i];
                            ctaxesPerSellerType.FlatRateCompensation.Add(cflatRateCompensationType);
                            oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                            
                        }
                    }
                    if (ReceiptData.OtherTaxesAmount.Length > 0)
                    {
                        ctaxesPerSellerType.OtherTaxesAmount = ReceiptData.OtherTaxesAmount;
                        ctaxesPerSellerType.OtherTaxesAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.OprostDobav.Length > 0)
                    {
                        ctaxesPerSellerType.ExemptVATTaxableAmount = ReceiptData.OprostDobav;
                        ctaxesPerSellerType.ExemptVATTaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.dobavPo76ClZak.Length > 0)
                    {
                        ctaxesPerSellerType.ReverseVATTaxableAmount = ReceiptData.dobavPo76ClZak;
                        ctaxesPerSellerType.ReverseVATTaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.neondavDobav.Length > 0) 
                    {
                        ctaxesPerSellerType.NontaxableAmount = ReceiptData.neondavDobav;
                        ctaxesPerSellerType.NontaxableAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                    if (ReceiptData.dobavPosebUred.Length > 0) 
                    {
                        ctaxesPerSellerType.SpecialTaxRulesAmount = ReceiptData.dobavPosebUred;
                        ctaxesPerSellerType.SpecialTaxRulesAmountSpecified = true;
                        oInvoiceReqst.TaxesPerSeller = ctaxesPerSellerType;
                    }
                }
                // Exactly one of OperatorTaxNumber and ForeignOperator ends up in the request.
                if (ReceiptData.OibOper.Length == 0)          /* Ne zna se OperatorTaxNumber, lahko se pošlje 1 v Foreign oznako */
                {
                    oInvoiceReqst.ForeignOperator = true;
                    oInvoiceReqst.ForeignOperatorSpecified = true;
                }
                else
                {
                    oInvoiceReqst.OperatorTaxNumber = ReceiptData.OibOper;
                    oInvoiceReqst.ForeignOperatorSpecified = false;
                }
                // A code from the file is kept only at exactly 32 characters. Otherwise
                // ZOI.Izracunaj computes one from RegistrySettings.OwnerTaxId, which a D140 or
                // D190 switch may have replaced, together with the date, identifiers and total.
                if (ReceiptData.ZastKod.Length != 32)
                {
                    ReceiptData.ZastKod = ZOI.Izracunaj(RegistrySettings.OwnerTaxId, InvoiceHeader.DatVrijeme, ReceiptFiles.ReceiptMarkNumber,
                        ReceiptFiles.OznPosPr, ReceiptFiles.DeviceMark, ReceiptData.IznosUkupno);
                }
                oInvoiceReqst.ProtectedID = ReceiptData.ZastKod;
                // ZastKod10 is always recomputed from the final code, the date and the tax number,
                // even when the code came from the file.
                ReceiptData.ZastKod10 = ZOI.IzracunajDest(ReceiptData.ZastKod, InvoiceHeader.DatVrijeme, RegistrySettings.OwnerTaxId);
                // Before the configured start time nothing is sent. The .out gets 1 followed by
                // the two codes with no padding, the event is logged under D750, and the input is
                // deleted.
                if (DateTime.Now < RegistrySettings.dStartOnLine)
                {
                    FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, "1" + ReceiptData.ZastKod + ReceiptData.ZastKod10);
                    AppUtilities.TrcLogError("D750", ReceiptData.ZastKod + "-> ZOI / EOR DISABLED BY CONFIGURATIO START TIME");
                    if (File.Exists(ReceiptFiles.sFilePath))
                    {
                        File.Delete(ReceiptFiles.sFilePath);
                    }
                    return;
                }
                // Off-line handling writes the same unpadded line and deletes the input. bOffLine
                // is cleared here as well as at the start of the next file.
                if (RegistrySettings.bOffLine)
                {
                    FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, "1" + ReceiptData.ZastKod + ReceiptData.ZastKod10);
                    AppUtilities.TrcLogError("D750", ReceiptData.ZastKod + "-> ZOI OFF-LINE");
                    RegistrySettings.bOffLine = false;
                    if (File.Exists(ReceiptFiles.sFilePath))
                    {
                        File.Delete(ReceiptFiles.sFilePath);
                    }
                    return;
                }
                // NakDost comes from a D155 line, which this method appends itself before an .inw
                // retry.
                if (ReceiptData.NakDost)
                {
                    oInvoiceReqst.SubsequentSubmit = true;
                    oInvoiceReqst.SubsequentSubmitSpecified = true;
                }
                else
                {
                    oInvoiceReqst.SubsequentSubmitSpecified = false;
                }
                if (ReceiptData.RefBlg)
                {
                    oInvoiceReqst.ReferenceInvoiceSpecified = true;
                    InvoiceTypeReferenceInvoice cReferenceInvoice = new InvoiceTypeReferenceInvoice();
                    cReferenceInvoice.ReferenceInvoiceIssueDateTime = ReceiptData.RefBlgDatTime;
                    oInvoiceReqst.ReferenceInvoice = cReferenceInvoice;
                    IdentifierType cRfrinvType = new IdentifierType();
                    cRfrinvType.BusinessPremiseID = ReceiptData.RefBlgPP;
                    cRfrinvType.ElectronicDeviceID = ReceiptData.RefBlgOznaka;
                    cRfrinvType.InvoiceNumber = ReceiptData.RefBlgRacun;
                    oInvoiceReqst.ReferenceInvoice.ReferenceInvoiceIdentifier = cRfrinvType;
                }
                else
                {
                    oInvoiceReqst.ReferenceInvoiceSpecified = false;
                }
                if (ReceiptData.RefVkr)
                {
                    oInvoiceReqst.ReferenceSalesBookSpecified = true;
                    InvoiceTypeReferenceSalesBook cReferenceSalesBook = new InvoiceTypeReferenceSalesBook();
                    cReferenceSalesBook.ReferenceSalesBookIssueDate = ReceiptData.RefVkrDatum;
                    oInvoiceReqst.ReferenceSalesBook = cReferenceSalesBook;
                    SalesBookIdentifierType cSalesBkType = new SalesBookIdentifierType();
                    cSalesBkType.InvoiceNumber = ReceiptData.RefVkrRacun;
                    cSalesBkType.SetNumber = ReceiptData.RefVkrSetBr;
                    cSalesBkType.SerialNumber = ReceiptData.RefVkrSerijBr;
                    oInvoiceReqst.ReferenceSalesBook.ReferenceSalesBookIdentifier = cSalesBkType;
                }
                else
                {
                    oInvoiceReqst.ReferenceSalesBookSpecified = false;
                }
                if (!string.IsNullOrEmpty(ReceiptData.SpecNamj))
                {
                    oInvoiceReqst.SpecialNotes = ReceiptData.SpecNamj;
                }
                InvoiceRequest fInvoiceReqst = new InvoiceRequest();
                fInvoiceReqst.Id = "data";
                fInvoiceReqst.Item = oInvoiceReqst;
                HeaderType cHeaderType = new HeaderType
                {
                    DateTime = DohvatiFormatiranoTrenutnoDatumVrijeme(),
                    MessageID = Guid.NewGuid().ToString()
                };
                fInvoiceReqst.Header = cHeaderType;

                // Same MessageID capture as in the sales-book branch, so the response can be
                // matched to this request.
                TlsSoap TlsSr = new TlsSoap();
                AppState.bSnimanje = true; /* ENABLE LOGIRANJE XML-a */
                AppState.bParseID = true;
                AppState.sIdMessage = "";
                doc = TlsSr.SendInvoice(fInvoiceReqst, RegistrySettings.PrivateCertName);
            }
            // Response evaluation shared by both branches. Apart from an accepted response, each
            // outcome below writes output only for .IN files; inputs with another extension are
            // left where they are.
            string sOut = "";
            if (doc != null)
            {
                string vFindStr = "";
                string vItem = "";

                // An ErrorCode element means the request was rejected. XmlParseState.sMid is read
                // after each PXml call that returns true, and the code and the optional message
                // are logged together.
                if (AppUtilities.PXml( doc.InnerXml , "<fu:ErrorCode>", "</fu:ErrorCode>", "", "", 0))
                {
                    vFindStr = XmlParseState.sMid;
                    if (AppUtilities.PXml(doc.InnerXml, "<fu:ErrorMessage>", "</fu:ErrorMessage>", "", "", 0))
                    {
                        vItem = XmlParseState.sMid;
                    }
                    FiscalHelpers.TrcLog(vFindStr, vItem);

                    // Error code D980 leads to a retry. Status 1 goes to .out, any older .inw of
                    // the same name is deleted so that the move cannot fail, and D1551 is appended
                    // unless the file already carried it. The input then becomes .inw, which
                    // RenameInwFiles or RenameOneInwFilesByName later bring back.
                    if (vFindStr == "D980")
                    {
                        if (ReceiptFiles.sFileExt == ".IN")
                        {
                            sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "1", ReceiptData.ZastKod, ReceiptData.ZastKod10, "(EOR?)Error", vFindStr, vItem);
                            FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                            if (File.Exists(ReceiptFiles.sFileOut))
                            {
                                if (File.Exists(ReceiptFiles.sFileWait))
                                {
                                    File.Delete(ReceiptFiles.sFileWait);
                                }
                                if (!ReceiptData.NakDost)
                                {
                                    FiscalHelpers.TrcAddToFile("D155", ReceiptFiles.sFilePath, "1");
                                }
                                File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileWait);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Any other error code is final: status 3 is written, and the input moves
                        // to .err after any older .err is deleted.
                        if (ReceiptFiles.sFileExt == ".IN")
                        {
                            if (File.Exists(ReceiptFiles.sFileNameErr))
                            {
                                File.Delete(ReceiptFiles.sFileNameErr);
                            }
                            sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "3", ReceiptData.ZastKod, ReceiptData.ZastKod10, "(EOR?)Error", vFindStr, vItem);
                            FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                            if (File.Exists(ReceiptFiles.sFileOut))
                            {
                                File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileNameErr);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Success needs both a 36-character value from XmlDokumenti.DohvatiJir and a
                    // 36-character response MessageID equal to the one captured when sending. sMid
                    // is cleared first so that a value left over from an earlier parse cannot
                    // pass.
                    string eor = XmlDokumenti.DohvatiJir(doc);

                    if (eor.Length == 36)
                    {
                        /* Check messageiD */
                        XmlParseState.sMid = "";
                        AppUtilities.PXml(doc.InnerXml, "<fu:MessageID>", "</fu:MessageID>", "", "", 0);
                        if (XmlParseState.sMid.Length == 36 && XmlParseState.sMid == AppState.sIdMessage)
                        {
                            FiscalHelpers.TrcLog("D802", doc.InnerXml);
                            // Status 0 marks a first submission of an .in file, and 4 marks a
                            // subsequent submission or another extension. The EOR and the
                            // MessageID each fill their 36-column fields exactly, and the input is
                            // deleted once the .out exists.
                            if (ReceiptFiles.sFileExt == ".IN" && (!(ReceiptData.NakDost))) 
                            {
                                sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,36}", "0", ReceiptData.ZastKod, ReceiptData.ZastKod10, eor, AppState.sIdMessage);
                            }
                            else
                            {
                                sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,36}", "4", ReceiptData.ZastKod, ReceiptData.ZastKod10, eor, AppState.sIdMessage);
                            }
                            FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                            if (File.Exists(ReceiptFiles.sFileOut))
                            {
                                File.Delete(ReceiptFiles.sFilePath);
                                return;
                            }
                        }
                        else
                        {
                            // A MessageID mismatch is handled like D980: status 1 with code D990,
                            // then the input goes to .inw with D1551 appended.
                            if (ReceiptFiles.sFileExt == ".IN")
                            {
                                AppState.TempValueOne = "Error odgovor naredi enako ID";
                                FiscalHelpers.TrcLog("D990", AppState.TempValueOne);
                                sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "1", ReceiptData.ZastKod, ReceiptData.ZastKod10, "(EOR?)Error ID poruke", "D990", AppState.TempValueOne);
                                FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                                if (File.Exists(ReceiptFiles.sFileOut))
                                {
                                    if (File.Exists(ReceiptFiles.sFileWait))
                                    {
                                        File.Delete(ReceiptFiles.sFileWait);
                                    }
                                    if (!ReceiptData.NakDost)
                                    {
                                        FiscalHelpers.TrcAddToFile("D155", ReceiptFiles.sFilePath, "1");
                                    }
                                    File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileWait);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A response without a 36-character EOR is logged together with its full
                        // XML and is also retried through .inw.
                        AppState.TempValueOne = "Error Odgovor je prišel brez Eor-a:  ";
                        if (ReceiptFiles.sFileExt == ".IN")
                        {
                            FiscalHelpers.TrcLog("D990", AppState.TempValueOne + doc.InnerXml);
                            sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "1", ReceiptData.ZastKod, ReceiptData.ZastKod10, "(EOR?)Error", "D990", AppState.TempValueOne);
                            FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                            if (File.Exists(ReceiptFiles.sFileOut))
                            {
                                if (File.Exists(ReceiptFiles.sFileWait))
                                {
                                    File.Delete(ReceiptFiles.sFileWait);
                                }
                                if (!ReceiptData.NakDost)
                                {
                                    FiscalHelpers.TrcAddToFile("D155", ReceiptFiles.sFilePath, "1");
                                }
                                File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileWait);
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null result from SendInvoice is logged under D999 and, for .IN files, retried
                // through .inw as well.
                AppState.TempValueOne = "Napaka ni znana..";
                FiscalHelpers.TrcLog("D999", AppState.TempValueOne);
                if (ReceiptFiles.sFileExt == ".IN")
                {
                    FiscalHelpers.TrcLog("D990", AppState.TempValueOne);
                    sOut = string.Format("{0}{1,32}{2,60}{3,36}{4,4}{5}", "1", ReceiptData.ZastKod, ReceiptData.ZastKod10, "(EOR?)Error", "D999", AppState.TempValueOne);
                    FiscalHelpers.TrcOutLog("D200", ReceiptFiles.sFileOut, sOut);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        if (File.Exists(ReceiptFiles.sFileWait))
                        {
                            File.Delete(ReceiptFiles.sFileWait);
                        }
                        if (!ReceiptData.NakDost)
                        {
                            FiscalHelpers.TrcAddToFile("D155", ReceiptFiles.sFilePath, "1");
                        }
                        File.Move(ReceiptFiles.sFilePath, ReceiptFiles.sFileWait);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the parsed premise, builds a BusinessPremiseType, sends it with
        /// PosaljiPoslovniProstor, and writes the outcome to .out under D202 with status 0 or 1.
        /// Unlike invoices, the input is deleted after every outcome once the .out exists, so no
        /// premise file is retried or kept in .err.
        /// </summary>
        public static void CallPprostor()
        {
            string echoStr;
            AppState.TempValueOne = "";
            // The tax number must be eight characters and equal to the configured OwnerTaxId. As
            // in SendOneInFile, a later failing check overwrites an earlier message.
            if (PremisesData.PremisesOwnerTaxId.Length != 8 || PremisesData.PremisesOwnerTaxId != RegistrySettings.OwnerTaxId)
            {
                AppState.TempValueOne = "IDŠT ni ispravan. ?";
            }
            if (PremisesData.OznakaPoslProstora.Length == 0)
            {
                AppState.TempValueOne = "Oznaka poslovnega prostora ?";
            }
            // With a D173 value the address is cleared and not required. Otherwise street, house
            // number, postal code, settlement and post office must all be present, while the
            // house-number addition stays optional.
            if (PremisesData.OstaliTipoviAdrese.Length > 0)
            {
                PremisesData.sPosta = PremisesData.Naselje = PremisesData.BrojPoste = PremisesData.DodatakNaKB = PremisesData.KucniBroj = PremisesData.Ulica = "";
            }
            else if (PremisesData.Ulica.Length == 0 || PremisesData.KucniBroj.Length == 0 || PremisesData.BrojPoste.Length == 0 || PremisesData.Naselje.Length == 0 || PremisesData.sPosta.Length == 0)
            {
                AppState.TempValueOne = "Naslov ni v celoti izpolnjen ?";
            }
            if (PremisesData.DatumPocetkaPrimjene.Length == 0)
            {
                AppState.TempValueOne = "Datum začetka veljavnosti podatkov o poslovnem prostoru ?";
            }
            // A closing mark, when present, must be Z; an empty mark passes.
            if (PremisesData.OznakaZatvaranja.Length == 1 && PremisesData.OznakaZatvaranja != "Z")
            {
                AppState.TempValueOne = "Vpiše se podatek o zaprtju poslovnega prostora, če gre za trajno zaprtje < Z > ?";
            }

            if (AppState.TempValueOne.Length > 0)
            {
                echoStr = string.Format("{0}{1}", "1", AppState.TempValueOne);
                FiscalHelpers.TrcOutLog("D202", ReceiptFiles.sFileOut, echoStr);
                if (File.Exists(ReceiptFiles.sFileOut))
                {
                    File.Delete(ReceiptFiles.sFilePath);
                }
                return;
            }
            BusinessPremiseType oBusinessPremise = new BusinessPremiseType();
            oBusinessPremise.TaxNumber = RegistrySettings.OwnerTaxId;
            oBusinessPremise.BusinessPremiseID = PremisesData.OznakaPoslProstora;
            BPIdentifierType cBPIdentifierType = new BPIdentifierType();
            // The identifier's Item is either the single D173 character or a RealEstateBPType
            // holding the D170 property identifiers and each non-empty address part.
            if (PremisesData.OstaliTipoviAdrese.Trim().Length > 0)
            {
                cBPIdentifierType.Item = PremisesData.OstaliTipoviAdrese.Substring(0,1);
            }
            else
            {
                RealEstateBPType cRealEstateBPType = new RealEstateBPType();
                PropertyIDType cPropertyIDType = new PropertyIDType();
                cPropertyIDType.CadastralNumber = PremisesData.sKatasStevPP;
                cPropertyIDType.BuildingNumber = PremisesData.sStevStavbePP;
                cPropertyIDType.BuildingSectionNumber = PremisesData.sStevDelaStavbePP;
                cRealEstateBPType.PropertyID = cPropertyIDType;
                AddressType cAddressType = new AddressType();
                if (PremisesData.Ulica.Length > 0)
                {
                    cAddressType.Street = PremisesData.Ulica;
                }
                if (PremisesData.KucniBroj.Length > 0)
                {
                    cAddressType.HouseNumber = PremisesData.KucniBroj;
                }
                if (PremisesData.DodatakNaKB.Length > 0)
                {
                    cAddressType.HouseNumberAdditional = PremisesData.DodatakNaKB;
                }
                if (PremisesData.Naselje.Length > 0)
                {
                    cAddressType.Community = PremisesData.Naselje;
                }
                if (PremisesData.sPosta.Length > 0)
                {
                    cAddressType.City = PremisesData.sPosta;
                }
                if (PremisesData.BrojPoste.Length > 0)
                {
                    cAddressType.PostalCode = PremisesData.BrojPoste;
                }
                cRealEstateBPType.Address = cAddressType;
                cBPIdentifierType.Item = cRealEstateBPType;
            }
            oBusinessPremise.BPIdentifier = cBPIdentifierType;
            oBusinessPremise.ValidityDate = PremisesData.DatumPocetkaPrimjene;
            // ClosingTagSpecified is set only for Z; otherwise it keeps the object's default.
            if (PremisesData.OznakaZatvaranja == "Z")
            {
                oBusinessPremise.ClosingTag = ClosingTagType.Z;
                oBusinessPremise.ClosingTagSpecified = true;
            }
            // Exactly one of the supplier's domestic tax number and foreign name is sent. The
            // other is cleared in PremisesData too, and SavePrijavaPpToFile later writes it out
            // that way.
            if (PremisesData.sSoftwareIdstSlo.Trim().Length == 0)
            {
                PremisesData.sSoftwareIdstSlo = "";
                SoftwareSupplierType cSoftwareSupplierType = new SoftwareSupplierType();
                cSoftwareSupplierType.NameForeign = PremisesData.sStraniSoft;
                oBusinessPremise.SoftwareSupplier = cSoftwareSupplierType;
            }
            else
            {
                PremisesData.sStraniSoft = "";
                SoftwareSupplierType cSoftwareSupplierType = new SoftwareSupplierType();
                cSoftwareSupplierType.TaxNumber = PremisesData.sSoftwareIdstSlo;
                oBusinessPremise.SoftwareSupplier = cSoftwareSupplierType;
            }
            if (PremisesData.SpecificnaNamjena.Length > 0)
            {
                oBusinessPremise.SpecialNotes = PremisesData.SpecificnaNamjena;
            }
            // Same MessageID capture as for invoices, so the response can be matched to this
            // request.
            AppState.bSnimanje = true; /* ENABLE LOGIRANJE XML-a */
            AppState.bParseID = true;
            AppState.sIdMessage = "";
            TlsSoap TlsSr = new TlsSoap();
            XmlDocument doc = TlsSr.PosaljiPoslovniProstor(oBusinessPremise, RegistrySettings.PrivateCertName);
            if (doc != null)
            {
                // IdPrijavePP is cleared before evaluation and is set only on a matching response.
                // Here vItem holds the error code and vFindStr the message, the reverse of
                // SendOneInFile. The .out line is status 1, the code, a space and the message.
                PremisesData.IdPrijavePP = "";
                string vFindStr = "";
                if (AppUtilities.PXml(doc.InnerXml, "<fu:ErrorCode>", "</fu:ErrorCode>", "", "", 0))
                {
                    string vItem = XmlParseState.sMid;
                    if (AppUtilities.PXml(doc.InnerXml, "<fu:ErrorMessage>", "</fu:ErrorMessage>", "", "", 0))
                    {
                        vFindStr = XmlParseState.sMid;
                    }
                    FiscalHelpers.TrcLog(vItem, vFindStr);
                    echoStr = string.Format("{0}{1} {2}", "1", vItem, vFindStr);
                    FiscalHelpers.TrcOutLog("D202", ReceiptFiles.sFileOut, echoStr);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        File.Delete(ReceiptFiles.sFilePath);
                    }
                }
                else
                {
                    XmlParseState.sMid = "";
                    AppUtilities.PXml(doc.InnerXml, "<fu:MessageID>", "</fu:MessageID>", "", "", 0);
                    // On a match, the registration is recorded with SavePrijavaPpToFile and
                    // AppUtilities.Save_rpro. The .out line gives status 0, the MessageID, and a
                    // text that differs when the premise is being closed.
                    if (XmlParseState.sMid.Length == 36 && XmlParseState.sMid == AppState.sIdMessage)
                    {
                        PremisesData.IdPrijavePP = XmlParseState.sMid;
                        PremisesData.PrijavaProslaOk = "Je prošla ok";
                        FiscalHelpers.SavePrijavaPpToFile();
                        AppUtilities.Save_rpro();
                        FiscalHelpers.TrcLog("D801", doc.InnerXml);
                        string sEcho = "";
                        if (PremisesData.OznakaZatvaranja == "Z")
                        {
                            sEcho = "Zapiranje  poslovnog prostor, ki je šel skozi ok";
                        }
                        else
                        {
                            sEcho = "Prijava poslovnog prostor, ki je šel skozi ok";
                        }

                        echoStr = string.Format("{0}{1} {2}", "0", PremisesData.IdPrijavePP, sEcho);
                        FiscalHelpers.TrcOutLog("D202", ReceiptFiles.sFileOut, echoStr);
                        if (File.Exists(ReceiptFiles.sFileOut))
                        {
                            File.Delete(ReceiptFiles.sFilePath);
                            return;
                        }
                    }
                    else
                    {
                        // A MessageID mismatch writes status 1 with D990, and the input is still
                        // deleted.
                        FiscalHelpers.TrcLog("D990", "Error odgovor naredi enako ID sporočila");
                        echoStr = string.Format("{0}{1} {2}", "1", "D990", "Error Odgovor nema isti ID poruke");
                        FiscalHelpers.TrcOutLog("D202", ReceiptFiles.sFileOut, echoStr);
                        if (File.Exists(ReceiptFiles.sFileOut))
                        {
                            File.Delete(ReceiptFiles.sFilePath);
                            return;
                        }
                    }
                }
            }
            else
            {
                string vFindStr = "Napaka ni znana..";
                FiscalHelpers.TrcLog("D999", vFindStr);
                echoStr = string.Format("{0}{1} {2}", "1", "D999", vFindStr);
                FiscalHelpers.TrcOutLog("D202", ReceiptFiles.sFileOut, echoStr);
                if (File.Exists(ReceiptFiles.sFileOut))
                {
                    File.Delete(ReceiptFiles.sFilePath);
                }
            }
        }
        /// <summary>
        /// Sends sEchoMsg with PosaljiEcho and writes the outcome to .out under D201. bParseID
        /// stays false, so no MessageID is captured or compared. The input is deleted once the .out
        /// exists.
        /// </summary>
        public static void CallEcho(string sEchoMsg)
        {
            TlsSoap TlsSr = new TlsSoap();
            AppState.bSnimanje = true; /* ENABLE LOGIRANJE XML-a */
            AppState.bParseID = false;
            AppState.sIdMessage = "";
            XmlDocument doc = TlsSr.PosaljiEcho(sEchoMsg);
            string out2 = "";
            if (doc != null)
            {
                string vFindStr = "";
                if (AppUtilities.PXml(doc.InnerXml, "<fu:ErrorCode>", "</fu:ErrorCode>", "", "", 0))
                {
                    string vItem = XmlParseState.sMid;
                    if (AppUtilities.PXml(doc.InnerXml, "<fu:ErrorMessage>", "</fu:ErrorMessage>", "", "", 0))
                    {
                        vFindStr = XmlParseState.sMid;
                    }
                    FiscalHelpers.TrcLog(vItem, vFindStr);
                    out2 = string.Format("{0}{1} {2}", "1", vItem, vFindStr);
                    FiscalHelpers.TrcOutLog("D201", ReceiptFiles.sFileOut, out2);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        File.Delete(ReceiptFiles.sFilePath);
                        return;
                    }
                }
                else
                {
                    FiscalHelpers.TrcLog("D800", doc.InnerXml);
                    // On success the .out line is 0 followed by the response's InnerText, the
                    // concatenated text of all its nodes.
                    out2 = string.Format("{0}{1}", "0", doc.InnerText);
                    FiscalHelpers.TrcOutLog("D201", ReceiptFiles.sFileOut, out2);
                    if (File.Exists(ReceiptFiles.sFileOut))
                    {
                        File.Delete(ReceiptFiles.sFilePath);
                        return;
                    }
                }
            }
            else
            {
                string vFindStr = "Napaka ni znana..";
                FiscalHelpers.TrcLog("D999", vFindStr);
                out2 = string.Format("{0}{1} {2}", "1", "D999", vFindStr);
                FiscalHelpers.TrcOutLog("D201", ReceiptFiles.sFileOut, out2);
                if (File.Exists(ReceiptFiles.sFileOut))
                {
                    File.Delete(ReceiptFiles.sFilePath);
                }
            }
        }
        /// <summary>
        /// Processes every *.in file in AppState.sInDir, oldest creation time first. Array.Sort
        /// reorders the paths along with their times, and files with equal times have no guaranteed
        /// order. sFileExcept holds the file being processed, so that when an exception escapes
        /// SendOneInFile, RenameExceptFiles can write its .out and move it to .err. The exception
        /// also ends the pass, leaving later files for the next call.
        /// </summary>
        public static void ReadInFiles()
        {
            Thread.Sleep(20);
            try
            {
                string[] allFiles = System.IO.Directory.GetFiles(AppState.sInDir + "\\", "*.in");
                int allFileCount = allFiles.Length;
                if (allFileCount > 0)
                {
                    DateTime[] creationTimesa = new DateTime[allFileCount];
                    for (int k = 0; k < allFileCount; k++)
                    {
                        creationTimesa[k] = new System.IO.FileInfo(allFiles[k]).CreationTime;
                    }
                    Array.Sort<DateTime, string>(creationTimesa, allFiles);
                    for (int i = 0; i < allFileCount; i++)
                    {
                        Thread.Sleep(20);
                        AppState.sFileExcept = allFiles[i];
                        SendOneInFile(AppState.sFileExcept);
                        Thread.Sleep(20);
                    }
                }
            }
            catch (Exception GEx)
            {
                RenameExceptFiles(" Directory.GetFiles Exception: " + AppState.sFileExcept + " " + GEx.Message);
            }
        }
        /// <summary>
        /// Renames every .inw in sInDir back to .in by dropping the last character of the path, so
        /// R17.inw becomes R17.in and is picked up by the next ReadInFiles pass. An existing file
        /// with the target name is deleted first, because File.Move throws when the target exists.
        /// Exceptions are not caught here.
        /// </summary>
        public static void RenameInwFiles()
        {
            string destFile = "";
            string[] allFiles = System.IO.Directory.GetFiles(AppState.sInDir + "\\", "*.inw");
            int allFileCount = allFiles.Length;
            if (allFileCount > 0)
            {
                for (int i = 0; i < allFileCount; i++)
                {
                    if (File.Exists(allFiles[i]))
                    {
                        destFile = allFiles[i].Substring(0, (allFiles[i].Length - 1));
                        if (File.Exists(destFile))
                        {
                            File.Delete(destFile);
                        }
                        File.Move(allFiles[i], destFile);
                        Thread.Sleep(10);
                    }
                }
            }
            Thread.Sleep(50);
        }
        /// <summary>
        /// Renames a single .inw file back to .in: the one whose full path compares lowest under
        /// string.Compare. That comparison is culture-sensitive and not numeric, so between R10.inw
        /// and R2.inw it picks R10.inw. bAlreadyHave is set when more than one .inw existed before
        /// the rename, meaning at least one still waits afterwards. Exceptions are logged under
        /// D881 instead of being thrown.
        /// </summary>
        public static void RenameOneInwFilesByName()
        {
            string destFile = "";
            string tmp1 = "";
            bool select0 = true;

            try
            {
                string[] allFiles = System.IO.Directory.GetFiles(AppState.sInDir + "\\", "*.inw");
                int allFileCount = allFiles.Length;
                if (allFileCount > 1)
                {
                    RegistrySettings.bAlreadyHave = true;
                }
                else
                {
                    RegistrySettings.bAlreadyHave = false;
                }
                if (allFileCount > 0)
                {
                    for (int i = 0; i < allFileCount; i++)
                    {
                        if (File.Exists(allFiles[i]))
                        {
                            if (select0)
                            {
                                tmp1 = allFiles[i];
                                select0 = false;
                            }
                            else if (string.Compare(tmp1, allFiles[i]) > 0)
                            {
                                tmp1 = allFiles[i];
                            }
                        }
                    }
                    // Same rule as RenameInwFiles: dropping the final w turns .inw into .in, and
                    // an existing target is deleted before the move.
                    destFile = tmp1.Substring(0, (tmp1.Length - 1));
                    if (File.Exists(destFile))
                    {
                        File.Delete(destFile);
                    }
                    File.Move(tmp1, destFile);
                }
            }
            catch (Exception GEx)
            {
                AppUtilities.TrcLogError("D881", " RenameOneInwFilesByName() Directory.GetFiles Exception: " + GEx.Message);
            }
            Thread.Sleep(20);
        }
        /// <summary>
        /// Sends the file named by AppState.sFileExcept to .err after an exception, deriving the
        /// .out and .err names the same way SendOneInFile does. The old .err is deleted first. If
        /// the input no longer exists nothing more happens; otherwise sExcept is written to .out
        /// under D299, and the input moves to .err once the .out exists.
        /// </summary>
        public static void RenameExceptFiles(string sExcept)
        {
            string destFile;
            string exceptFileIn = AppState.sFileExcept;
            string sTmp = Path.GetFileName(AppState.sFileExcept).ToUpper();
            string sOutFile; /* Contr - 1 izhodna datoteka*/
            string errFile;

            int p = sTmp.LastIndexOf(".");
            if (p >= 0)
            {
                sTmp = sTmp.Substring(0, p);
            }
            sOutFile = AppState.grandParent + "\\FU-OUT\\" + sTmp + ".out";
            errFile = AppState.grandParent + "\\FU-IN\\" + sTmp + ".err";
            destFile = AppState.grandParent + "\\FU-IN\\" + sTmp + ".inw";

            if (File.Exists(errFile))
            {
                File.Delete(errFile);
            }
            if (!File.Exists(exceptFileIn))
            {
                return;
            }
            // This .out line starts with the text of sExcept rather than a status digit; with the
            // message from ReadInFiles it begins D299 followed by a space.
            FiscalHelpers.TrcOutLog("D299", sOutFile, sExcept);
            if (File.Exists(sOutFile))
            {
                File.Move(exceptFileIn, errFile);
            }
        }
    }
}
