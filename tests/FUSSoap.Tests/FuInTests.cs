/*
 * Each test checks the status code at the start of the .out line. It also checks whether the input
 * file was removed, renamed to .err or kept as .inw, and what the request log in FU-LOG recorded.
 * The tests rely on the per-test folder and settings that Okolje sets up. Where a step changes a
 * static setting, it is restored before the following step.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FUSSoap;
using FUSSoap.Fiscal;
using Microsoft.Win32;
using Xunit;

namespace FUSSoap.Tests
{
    // The FU-IN jobs end to end: a .in file in FU-IN, FiscalHelpers.ReadInFiles, the FURS stand-in, FU-OUT.
    public class FuInTests : Okolje
    {
        [Fact]
        public void EchoVrneBesediloStreznika()
        {
            // Expects the echoed text back after the D2010 prefix, with the .in file gone from
            // FU-IN.
            Poslji("ECHO", "D120Pozdrav FURS");
            Assert.Equal("D2010Pozdrav FURS", Izhod("ECHO"));
            Assert.False(VFuIn("ECHO.in"));
        }

        [Fact]
        public void RacunElektronskeNapraveDobiEor()
        {
            Poslji("RACUN", Racun(Davcna, "1"));
            string sIzhod = Izhod("RACUN");
            Assert.Matches(Potrjen, sIzhod);
            Assert.StartsWith("D2000", sIzhod);
            // the answer's MessageID is the request's
            Assert.Contains(sIzhod.Substring(sIzhod.Length - 36), File.ReadAllText(Directory.GetFiles(AppState.grandParent + "/FU-LOG", "????????.log")[0]));
            Assert.False(VFuIn("RACUN.in"));

            // an amount typed with nothing after the decimal comma
            string[] vejica = Racun(Davcna, "8");
            // Both amounts become "4," padded to 14 characters. The log must then show 4.00, so
            // the missing decimals are filled in as two zeros.
            vejica[2] = "D144" + "4,".PadRight(14) + "4,".PadRight(14);
            Poslji("VEJICA", vejica);
            Assert.Matches(Potrjen, Izhod("VEJICA"));
            Assert.Contains("<fu:InvoiceAmount>4.00<", File.ReadAllText(Directory.GetFiles(AppState.grandParent + "/FU-LOG", "????????.log")[0]));
        }

        [Fact]
        public void RacunIzVezaneKnjigeDobiEor()
        {
            Poslji("KNJIGA",
                "D1401B" + Davcna + Zdaj.Substring(0, 10),
                "D142" + "15".PadRight(20) + "01" + "123456789012" + "PP1",
                "D144" + "4,00".PadRight(14) + "4,00".PadRight(14));
            // There are 92 blanks, the 32 ZOI characters plus the 60 digits, because this output
            // carries no ZOI fields. They are followed by two 36-character ids, as in Potrjen.
            Assert.Matches(@"^D2000\s{92}[0-9a-f-]{36}[0-9a-f-]{36}$", Izhod("KNJIGA"));
        }

        [Fact]
        public void PrijavaPoslovnegaProstora()
        {
            string[] prostor =
            {
                "D169" + Davcna + "PPTEST",
                "D170" + "1234" + "00012" + "1",
                "D171" + "12".PadRight(10) + "A".PadRight(10) + "Glavna ulica",
                "D172" + "1000" + "Ljubljana".PadRight(40) + "Ljubljana",
                "D174" + Zdaj.Substring(0, 10),
                "D176" + "87654321"
            };
            Poslji("PROSTOR", prostor);
            Assert.Matches(@"^D2020[0-9a-f-]{36} Prijava ", Izhod("PROSTOR"));
            // The premise data is also stored in the current user's registry under a subkey named
            // after the premise mark.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\PPTEST"))
            {
                Assert.Equal("Glavna ulica", key.GetValue("Ulica"));
            }
            Assert.Contains("Oznaka poslovnih prostorov      = PPTEST",
                File.ReadAllText(AppState.grandParent + "/FU-LOG/prijavo in urejanje PP.txt", System.Text.Encoding.UTF8));

            // FURS refuses the premise: the error is written back and the file is not sent again
            prostor[0] = "D169" + "87654321" + "PPTUJ";
            Poslji("PPTUJ", new[] { "D190" + "87654321" + Certifikat }.Concat(prostor).ToArray());
            Assert.Matches(@"^D2021S005 ", Izhod("PPTUJ"));
            Assert.False(VFuIn("PPTUJ.in"));
        }

        [Fact]
        public void PreverjanjaInNaknadnoPosiljanje()
        {
            // a descriptor too short to hold its fields
            Poslji("KRATEK", "D1400B" + Davcna);
            // A D140 line that ends right after the tax number cannot be parsed. The fixed format
            // error is written, and the file is renamed to .err.
            Assert.Equal("D2998Format error - ??", Izhod("KRATEK"));
            Assert.True(VFuIn("KRATEK.err"));

            // missing amounts
            Poslji("BREZZNESKA", Racun(Davcna, "2")[0], Racun(Davcna, "2")[1]);
            Assert.EndsWith("D970Ni začel skupni znesek za plačilo ?", Izhod("BREZZNESKA"));
            Assert.StartsWith("D2008", Izhod("BREZZNESKA"));
            Assert.True(VFuIn("BREZZNESKA.err"));

            // FURS refuses a tax number that is not the certificate's
            Poslji("TUJA", Racun("87654321", "3"));
            // An invoice under a tax number other than the certificate's is refused with S005 and
            // kept as .err.
            Assert.Matches(@"^D2003.*S005", Izhod("TUJA"));
            Assert.True(VFuIn("TUJA.err"));

            // off-line (D1800) and before the on-line start: ZOI and the 60 digits, nothing sent
            string[] offline = Racun(Davcna, "4");
            // A fifth line, D1800, marks the invoice as off-line. The output then holds status
            // D2001, the ZOI and the 60 digits, but no EOR.
            Array.Resize(ref offline, 5);
            offline[4] = "D1800";
            Poslji("OFFLINE", offline);
            Assert.Matches(@"^D2001[0-9a-f]{32}\d{60}$", Izhod("OFFLINE"));
            // Moving the on-line start one day ahead gives the same D2001 result. The start is
            // then set back so later steps send again, and the log confirms that invoice 4 never
            // reached the server.
            RegistrySettings.dStartOnLine = DateTime.Now.AddDays(1);
            Poslji("PREDZACETKOM", Racun(Davcna, "5"));
            Assert.Matches(@"^D2001[0-9a-f]{32}\d{60}$", Izhod("PREDZACETKOM"));
            RegistrySettings.dStartOnLine = new DateTime(2013, 1, 1);
            Assert.DoesNotContain("<fu:InvoiceNumber>4<", File.ReadAllText(Directory.GetFiles(AppState.grandParent + "/FU-LOG", "????????.log")[0]));

            // no answer: kept as .inw with D1551 for a subsequent submit
            RegistrySettings.Targetlink = "https://127.0.0.1:9/v1/cash_registers";
            Poslji("BREZODGOVORA", Racun(Davcna, "6"));
            Assert.Matches(@"^D2001[0-9a-f]{32}\d{60}\s+\(EOR\?\)ErrorD980", Izhod("BREZODGOVORA"));
            Assert.EndsWith("D1551", File.ReadAllText(AppState.grandParent + "/FU-IN/BREZODGOVORA.inw").TrimEnd());
            Assert.False(VFuIn("BREZODGOVORA.in"));

            // automatic resend once FURS answers again
            RegistrySettings.Targetlink = Furs;
            // Renaming the .inw back to .in and running one read pass sends the invoice again.
            // Status D2004 marks this later submit.
            FiscalHelpers.RenameOneInwFilesByName();
            FiscalHelpers.ReadInFiles();
            Assert.Matches(Potrjen, Izhod("BREZODGOVORA"));
            Assert.StartsWith("D2004", Izhod("BREZODGOVORA"));
            Assert.False(VFuIn("BREZODGOVORA.inw"));
        }
    }
}
