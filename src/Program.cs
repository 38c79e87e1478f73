/*
 * Starts a Windows Forms program that runs with no main form, after preparing its folders and
 * loading its settings into static classes that the rest of the program reads and writes. Main
 * sets the service endpoint and assembly details, creates the FU-IN, FU-OUT and FU-LOG folders
 * beside the executable's folder, then clears the stored credentials and refills them from a
 * per-user registry key, decoding each non-empty value. Unless the registry allows more than one
 * copy, a second running copy exits at once. The remaining static classes hold shared state for
 * premises, receipt files, invoice headers, receipt totals, tax rate tables and an XML parse
 * cursor.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;
using System.Security;
using System.IO.Compression;

namespace FUSSoap
{
    /// <summary>
    /// Main fills RegistrySettings and AppState before any window exists, so everything started by
    /// Application.Run sees loaded values. If Main throws, for example on a badly formatted
    /// registry value, the program ends before the message loop starts.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {            
            // Sets the endpoint before any other setting is read, so every later path starts from
            // the same target.
            RegistrySettings.Targetlink = "https://blagajne-test.fu.gov.si:9002/v1/cash_registers";
            ////// DEMO DEMO
            if (File.Exists("test-sign.cer") && File.Exists("racun.in") && !File.Exists("DavPotRac.cer") && File.Exists("forcedemo.txt"))
            {
                RegistrySettings.Targetlink = "https://blagajne-test.fu.gov.si:9002/v1/cash_registers";
            }

            // For an executable at C:\App\Bin\x.exe, ParentDir is C:\App\Bin, grandParent is
            // C:\App and the input folder is C:\App\FU-IN, so the three working folders are
            // siblings of the executable's folder, not children of it.
            string ParentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);            
            RegistrySettings.AssemblyProduct = AppUtilities.GetAssembProduct();
            RegistrySettings.AssemblyVersion = AppUtilities.GetAssembVer();

            
            
            AppState.grandParent = Path.GetDirectoryName(ParentDir);
            AppState.sInDir = AppState.grandParent + @"\FU-IN";
            AppState.sOutDir = AppState.grandParent + @"\FU-OUT";
            AppState.sLogDir = AppState.grandParent + @"\FU-LOG";
            // Runs on the executable's own folder, before the working folders are checked.
            AppUtilities.DelRenamedFiles(ParentDir);
            // Each folder is created only if it is missing; Directory.CreateDirectory also creates
            // any missing parent folders.
            if (!Directory.Exists(AppState.sInDir))
            {
                Directory.CreateDirectory(AppState.sInDir);
            }
            if (!Directory.Exists(AppState.sOutDir))
            {
                Directory.CreateDirectory(AppState.sOutDir);
            }
            if (!Directory.Exists(AppState.sLogDir))
            {
                Directory.CreateDirectory(AppState.sLogDir);
            }
            // All credential fields are cleared first, so no earlier value survives when the
            // registry key or one of its values is missing.
            RegistrySettings.bOffLine = false;
            RegistrySettings.PwdDefault = "demo";
            RegistrySettings.sStartOnLine = "";
            RegistrySettings.EncodedPwdConfig = "";
            RegistrySettings.EncodedPwdPoslovni = "";
            RegistrySettings.EncodedPwdRacun = "";
            RegistrySettings.PwdConfig = "";
            RegistrySettings.PwdPoslovni = "";
            RegistrySettings.PwdRacun = "";
            RegistrySettings.EncodedPrivateCertName = "";
            RegistrySettings.Encodedoib = "";
            RegistrySettings.EncodedPrivateKey = "";
            RegistrySettings.PrivateCertName = "";
            RegistrySettings.OwnerTaxId = "";
            RegistrySettings.PrivateKey = "";
            AppState.bStatusActiv = false;
            // OpenSubKey opens the key read-only and returns null when the key does not exist,
            // which selects the else branch.
            RegistryKey cKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\RIPOSHR\\FUSOAP\\VER.01");
            if (cKey != null)
            {
                // The default text is parsed like any stored value, so a missing value still
                // yields a valid start time.
                RegistrySettings.sStartOnLine = (string)cKey.GetValue("sStartOnLine", "01.01.2013T07:00:00");
                // ParseExact needs exactly day.month.year, a literal T, then
                // hours:minutes:seconds; any other stored text throws FormatException and stops
                // start-up.
                RegistrySettings.dStartOnLine = DateTime.ParseExact(RegistrySettings.sStartOnLine, "dd.MM.yyyyTHH:mm:ss", CultureInfo.InvariantCulture);
                RegistrySettings.EncodedPwdConfig = (string)cKey.GetValue("PwdConfig", "");
                RegistrySettings.EncodedPwdPoslovni = (string)cKey.GetValue("PwdPoslovni", "");
                RegistrySettings.EncodedPwdRacun = (string)cKey.GetValue("PwdRacun", "");
                // A value is decoded only when it is non-empty; otherwise its plain field keeps
                // the empty string set above.
                if (RegistrySettings.EncodedPwdConfig.Length > 0)
                {
                    RegistrySettings.PwdConfig = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.EncodedPwdConfig));
                }
                if (RegistrySettings.EncodedPwdPoslovni.Length > 0)
                {
                    RegistrySettings.PwdPoslovni = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.EncodedPwdPoslovni));
                }
                if (RegistrySettings.EncodedPwdRacun.Length > 0)
                {
                    RegistrySettings.PwdRacun = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.EncodedPwdRacun));
                }
                // Each password that is still empty after decoding falls back to PwdDefault. This
                // happens only when the key exists, so with no key all three passwords stay empty.
                if (RegistrySettings.PwdConfig.Length == 0)
                {
                    RegistrySettings.PwdConfig = RegistrySettings.PwdDefault;
                }
                if (RegistrySettings.PwdPoslovni.Length == 0)
                {
                    RegistrySettings.PwdPoslovni = RegistrySettings.PwdDefault;
                }
                if (RegistrySettings.PwdRacun.Length == 0)
                {
                    RegistrySettings.PwdRacun = RegistrySettings.PwdDefault;
                }
                // The registry value names differ from the fields they fill: PrivateCerName fills
                // the certificate name, Oib fills OwnerTaxId and Passed fills PrivateKey.
                RegistrySettings.EncodedPrivateCertName = (string)cKey.GetValue("PrivateCerName", "");
                RegistrySettings.Encodedoib = (string)cKey.GetValue("Oib", "");
                RegistrySettings.EncodedPrivateKey = (string)cKey.GetValue("Passed", "");
                if (RegistrySettings.EncodedPrivateCertName.Length > 0)
                {
                    RegistrySettings.PrivateCertName = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.EncodedPrivateCertName));
                }
                if (RegistrySettings.Encodedoib.Length > 0)
                {
                    RegistrySettings.OwnerTaxId = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.Encodedoib));
                }
                if (RegistrySettings.EncodedPrivateKey.Length > 0)
                {
                    RegistrySettings.PrivateKey = AppUtilities.HexToStr(AppUtilities.DecodeFom(RegistrySettings.EncodedPrivateKey));
                }
                // The flags stay strings and are compared with "0" later, so any other stored text
                // counts as enabled.
                RegistrySettings.disableTimeOut = (string)cKey.GetValue("disableTimeout", "0");
                RegistrySettings.enableNewTask = (string)cKey.GetValue("enableNewTask", "0");
                RegistrySettings.enableMoreCert = (string)cKey.GetValue("enableMoreCert", "0");
                // The rounded number is multiplied by 1000 and truncated to int, so a value of
                // 4.25 gives 4250. Every value read here is cast to string, so a value stored as a
                // DWORD throws InvalidCastException.
                RegistrySettings.iTimeOut = (int)(AppUtilities.RoundDec((string)cKey.GetValue("VrijemeTimeout", "4,00"), 2) * 1000);
                RegistrySettings.iTimeOutRW = (int)(AppUtilities.RoundDec((string)cKey.GetValue("VrijemeTimeoutRW", "7,00"), 2) * 1000);
                // Convert.ToInt32 accepts only whole numbers, so "60" gives 60000, while "60,5"
                // throws FormatException.
                RegistrySettings.iAutoUpit = Convert.ToInt32((string)cKey.GetValue("AutomatskiUpit", "60")) * 1000;
                cKey.Close();
            }
            else
            {
                // With no key, the timeouts and start time keep their field initializers (4000,
                // 7000, 60000), and enableNewTask is forced to "0", so the single-copy check below
                // always runs.
                RegistrySettings.EncodedPrivateCertName = "";
                RegistrySettings.Encodedoib = "";
                RegistrySettings.EncodedPrivateKey = "";
                RegistrySettings.enableNewTask = "0";
                RegistrySettings.enableMoreCert = "0";
            }

            if (RegistrySettings.enableNewTask == "0")
            {
                Process cProcess = Process.GetCurrentProcess();
                // Processes are matched by name on this machine, and the count includes this
                // process, so more than one means another process with the same name is already
                // running. Exit(0) ends the program before any window is created.
                if (Process.GetProcessesByName(cProcess.ProcessName, cProcess.MachineName).Length > 1)
                {
                    System.Environment.Exit(0);
                }
            }

            
            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (ProcessIcon processIcon = new ProcessIcon())
            {
                processIcon.Display();
                // Run with no form keeps the message loop going until Application.Exit is called
                // elsewhere; only then does the using block dispose processIcon.
                Application.Run();
            }
        }

    }
           
    /// <summary>
    /// Mutable process-wide state with no locking. Main sets the folder paths and clears
    /// bStatusActiv.
    /// </summary>
    public static class AppState
    {
        public static string oibIzCert = "";
        public static bool bSnimanje = false;
        public static bool bParseID = false;
        public static bool bStatusActiv = false;
        public static bool bActiv = false;
        public static bool bDescRacun = false;
        public static bool bDescEcho = false;
        public static bool bDescPProstora = false;
        public static bool bFormatError = false;
        public static string sEchoMessage = "";
        public static string sIdMessage = "";
        /// <summary>
        /// The three counters start at zero and are plain Int32 fields with no bounds of their own.
        /// </summary>
        public static Int32 iPwdCall = 0;
        public static string pwdString = "demo";
        public static string tmpMsg = "";
        public static string TempValueOne = "";
        public static string TempValueTwo = "";

        public static Int32 VatCount = 0;
        public static Int32 OtherTaxCount = 0;
        public static Int32 PeriodCount = 0;

        public static string sPerMsg = "";
        
        public static string grandParent = "";
        public static string sInDir = "";
        public static string sOutDir = "";
        public static string sLogDir = "";

        public static string sFileExcept = "";

    }
    /// <summary>
    /// Holds both the encoded registry text and the decoded value for each credential. The Pwd and
    /// encoded fields are overwritten in Main, while the timeouts, dStartOnLine and the flags keep
    /// these initial values unless the registry supplies others.
    /// </summary>
    public static class RegistrySettings
    {
        public static string EncodedPrivateCertName = "";
        public static string Encodedoib = "";
        public static string EncodedPrivateKey = "";
        public static string PrivateCertName = "";
        public static string OwnerTaxId = "";
        public static string PrivateKey = "";

        public static string PrivateTmpCertName = "";
        public static string oibTmp = "";

        public static string PwdDefault = "";
        public static string sStartOnLine = "";

        public static string EncodedPwdConfig = "";
        public static string EncodedPwdPoslovni = "";
        public static string EncodedPwdRacun = "";

        public static string PwdConfig = "";
        public static string PwdPoslovni = "";
        public static string PwdRacun = "";

        public static string Targetlink = "";
        /// <summary>
        /// Parses the same text and format as the registry default in Main, so a missing key and a
        /// missing value give the same start time.
        /// </summary>
        public static DateTime dStartOnLine = DateTime.ParseExact("01.01.2013T07:00:00", "dd.MM.yyyyTHH:mm:ss", CultureInfo.InvariantCulture);

        public static string disableTimeOut = "";
        public static string enableNewTask = "";
        public static string enableMoreCert = "";

        /// <summary>
        /// Values stored after multiplying by 1000, matching the scaling Main applies to registry
        /// values.
        /// </summary>
        public static Int32 iTimeOut = 4000;
        public static Int32 iTimeOutRW = 7000;
        public static Int32 iAutoUpit = 60000;
        public static Boolean bAutoUpit = false;
        public static Boolean bOffLine = false;
        public static Boolean bAlreadyHave = false;

        public static string verifyFirma = "";
        public static string verifyCommand = "";

        public static string UriWebIni = "http://www.vendor.example/BinLog/";
 
        public static string AssemblyProduct = "";
        public static string AssemblyVersion = "";
    }
    /// <summary>
    /// Shared premises details; every field starts as an empty string.
    /// </summary>
    public static class PremisesData
    {
        public static string PremisesOwnerTaxId = "";
        public static string OznakaPoslProstora = ""; 
        public static string OstaliTipoviAdrese = "";
        public static string Ulica = "";
        public static string KucniBroj = "";
        public static string DodatakNaKB = "";
        public static string BrojPoste = "";
        public static string Naselje = "";
        public static string sPosta = "";

        public static string DatumPocetkaPrimjene = "";
        public static string OznakaZatvaranja = "";
        public static string SpecificnaNamjena = "";
        public static string DatumZadnjePrijave = "";
        public static string PrijavaProslaOk = "";
        public static string IdPrijavePP = "";
        public static string sKatasStevPP = "";
        public static string sStevStavbePP = "";
        public static string sStevDelaStavbePP = "";
        public static string sNaslovPP = "";

        public static string sSoftwareInSlo = "";
        public static string sSoftwareIdstSlo = "";
        public static string sStraniSoft = "";

        
    }
    /// <summary>
    /// The two number fields start as "0", not empty, so code that reads them before any assignment
    /// gets a numeric text.
    /// </summary>
    public static class ReceiptFiles
    {
        public static string sFilePath = "";
        public static string sFileBody = "";
        public static string sFileExt = "";
        public static string sFileOut = "";
        public static string sFileNameErr = "";
        public static string sFileWait = "";

        public static string ReceiptMarkNumber = "0";
        public static string OznPosPr = "";
        public static string DeviceMark = "";
        public static string bookSerNum = "";

        public static string ProknjBrojRac = "0";
        
    }
    /// <summary>
    /// bElekNaprava starts true and IsVkr false; the string fields start empty.
    /// </summary>
    public static class InvoiceHeader
    {
       public static string HeaderOwnerTaxId = "";
       public static string DatVrijeme = "";
       public static string DatVrijSprem = "";
       public static string DatVrijSpremKnji = "";
       public static string OznSlijed = "";
       public static Boolean IsVkr = false;
       public static Boolean bElekNaprava = true;
    }
    /// <summary>
    /// Amounts are held as text, not numbers; the two Boolean reference flags start false.
    /// </summary>
    public static class ReceiptData
    {
        public static string IznosUkupno = "";
        public static string ZaPlacilo = "";
        public static string ZaPovračil = "";
        public static string OtherTaxesAmount = "";
        public static string OprostDobav = "";
        public static string dobavPo76ClZak = "";
        public static string neondavDobav = "";
        public static string dobavPosebUred = "";
        public static string SellerTaxNum = "";
        
        public static string NacinPlac = "";
        public static string OibOper = "";
        public static string ZastKod = "";
        public static string ZastKod10 = "";
        public static Boolean NakDost = false;
        public static string ParagonBrRac = "";
        public static string SpecNamj = "";
        public static string CustemVatNum = "";

        public static Boolean RefBlg = false;
        public static string RefBlgPP = "";
        public static string RefBlgOznaka = "";
        public static string RefBlgRacun = "";
        public static string RefBlgDatTime = "";
        public static Boolean RefVkr = false;
        public static string RefVkrRacun = "";
        public static string RefVkrSetBr = "";
        public static string RefVkrSerijBr = "";
        public static string RefVkrDatum = "";
    }
    /// <summary>
    /// The constructor is public, but the arrays are static, so every instance and every caller
    /// shares the same 20 slots. Elements start null, and index 20 or higher throws
    /// IndexOutOfRangeException.
    /// </summary>
    public class VatRates
    {
        public VatRates() { }
        /// <summary>
        /// All three arrays have the same length, so one index from 0 to 19 can address all three.
        /// </summary>
        public static string[] Stopa = new string[20];
        public static string[] Osnovica = new string[20];
        public static string[] Iznos = new string[20];
    }
    /// <summary>
    /// Laid out like VatRates: three static 20-slot arrays shared by every instance, whose elements
    /// start null.
    /// </summary>
    public class OtherTaxRates
    {
        public OtherTaxRates() { }
        public static string[] Stopa = new string[20];
        public static string[] Osnovica = new string[20];
        public static string[] Iznos = new string[20];
    }
    /// <summary>
    /// Each Decimal amount has a Boolean Specified flag next to it; all amounts start at 0.00M and
    /// all flags start false.
    /// </summary>
    public static class xspec
    {
        public static Boolean IznosOslobPdvSpecified = false;
        public static Decimal ExemptVatAmount = 0.00M;
        public static Boolean IznosMarzaSpecified = false;
        public static Decimal IznosMarza = 0.00M;
        public static Boolean IznosNePodlOporSpecified = false;
        public static Decimal IznosNePodlOpor = 0.00M;
    }
    /// <summary>
    /// Shared cursor state for stepping through XML text; all indexes start at 0 and bInit at
    /// false, and nothing here resets them between uses.
    /// </summary>
    public static class XmlParseState
    {
        public static bool bInit = false;
        public static Int32 BeginIndex = 0;
        public static Int32 iEnd = 0;
        public static Int32 iGroupEnd = 0;
        public static Int32 iCursor = 0;
        public static string sMid = "";
        public static string sMsg = "";
    }
}
