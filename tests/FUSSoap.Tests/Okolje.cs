/*
 * Gives each test class derived from it a new folder under the temp path with FU-IN, FU-OUT and
 * FU-LOG, plus a fixed set of static settings. The folder is deleted after every test. AppState
 * and RegistrySettings are static, so parallel runs are turned off for the whole assembly. The
 * helpers write an input file and run one read pass, read results back in code page 1250, and
 * build a standard four-line invoice.
 */
using System;
using System.IO;
using System.Text;
using FUSSoap;
using FUSSoap.Fiscal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FUSSoap.Tests
{
    // The program's state as Program.Main and Nastavitve leave it, in a fresh temporary folder,
    // against the FURS stand-in (stubs/setup.sh) with its test certificate.
    public abstract class Okolje : IDisposable
    {
        public const string Certifikat = "FUSSoap Test";
        public const string Davcna = "12345678";
        public const string Furs = "https://blagajne-test.fu.gov.si:9002/v1/cash_registers";

        protected Okolje()
        {
            // xUnit builds a new instance for each test. The "N" format gives 32 hex digits
            // without hyphens, so every test gets a folder of its own.
            AppState.grandParent = Path.Combine(Path.GetTempPath(), "fussoap-" + Guid.NewGuid().ToString("N"));
            AppState.sInDir = AppState.grandParent + @"\FU-IN";
            AppState.sOutDir = AppState.grandParent + @"\FU-OUT";
            AppState.sLogDir = AppState.grandParent + @"\FU-LOG";
            Directory.CreateDirectory(AppState.sInDir);
            Directory.CreateDirectory(AppState.sOutDir);
            Directory.CreateDirectory(AppState.sLogDir);
            RegistrySettings.Targetlink = Furs;
            RegistrySettings.PrivateCertName = Certifikat;
            RegistrySettings.OwnerTaxId = Davcna;
            RegistrySettings.PrivateTmpCertName = "";
            RegistrySettings.oibTmp = "";
            // An on-line start far in the past makes invoices go on-line unless a test moves it.
            RegistrySettings.dStartOnLine = new DateTime(2013, 1, 1, 7, 0, 0);
            RegistrySettings.disableTimeOut = "0";
            RegistrySettings.enableMoreCert = "0";
            RegistrySettings.iTimeOut = 4000;
            RegistrySettings.iTimeOutRW = 7000;
        }

        public void Dispose()
        {
            Directory.Delete(AppState.grandParent, true);
        }

        protected static string Zdaj => FiscalHelpers.DohvatiFormatiranoTrenutnoDatumVrijeme();

        // Drops NAME.in into FU-IN and lets the program read FU-IN.
        protected static void Poslji(string sIme, params string[] vrstice)
        {
            // Lines are joined with CRLF and closed by one more. A single read pass then runs
            // before Poslji returns, so the result is already in FU-OUT.
            File.WriteAllText(Path.Combine(AppState.grandParent, "FU-IN", sIme + ".in"), string.Join("\r\n", vrstice) + "\r\n");
            FiscalHelpers.ReadInFiles();
        }

        protected static string Izhod(string sIme)
        {
            // Trailing CR and LF are stripped so regex anchors and EndsWith match the end of the
            // output line.
            return File.ReadAllText(Path.Combine(AppState.grandParent, "FU-OUT", sIme + ".out"), Encoding.GetEncoding(1250)).TrimEnd('\r', '\n');
        }

        protected static bool VFuIn(string sIme)
        {
            return File.Exists(Path.Combine(AppState.grandParent, "FU-IN", sIme));
        }

        // D140 (Vkr 0), D141, D144 and one D146 VAT line: an invoice from an electronic device
        protected static string[] Racun(string sDavcna, string sStevilka)
        {
            // The VAT line's 3,28 base plus 0,72 tax at 22,00 adds up to the 4,00 total in D144,
            // and Zdaj supplies the current date and time for D140.
            return new[]
            {
                "D1400B" + sDavcna + Zdaj,
                "D141" + "PP1".PadRight(20) + "B1".PadRight(20) + sStevilka.PadRight(20),
                "D144" + "4,00".PadRight(14) + "4,00".PadRight(14),
                "D146" + "22,00" + "3,28".PadRight(14) + "0,72"
            };
        }

        // status, ZOI (32 hex), 60 digits with the tax number, EOR, MessageID
        protected const string Potrjen = @"^D200[04][0-9a-f]{32}\d{39}" + Davcna + @"\d{13}[0-9a-f-]{36}[0-9a-f-]{36}$";
    }
}
