/*
 * Starts the built FUSSoap.exe as a separate mono process, with its settings written to the
 * current user's registry in the encoded form the program reads. It drops an invoice into FU-IN,
 * waits for the .out file, checks it against Potrjen and kills the process at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using FUSSoap;
using Microsoft.Win32;
using Xunit;

namespace FUSSoap.Tests
{
    // The program as a user starts it: mono FUSSoap.exe, settings from the registry, FU-IN watched.
    public class ZagonTests : Okolje
    {
        [Fact]
        public void ProgramZNastavitvamiIzRegistraPosljeRacunIzFuIn()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\RIPOSHR\FUSOAP\VER.01"))
            {
                key.SetValue("PrivateCerName", AppUtilities.EncodeTo(AppUtilities.StrToHex(Certifikat)));
                key.SetValue("Oib", AppUtilities.EncodeTo(AppUtilities.StrToHex(Davcna)));
                key.SetValue("sStartOnLine", "01.01.2013T07:00:00");
            }
            // Only files named FUSSoap.exe* or System.* are copied from the test output folder
            // into the program folder.
            string sProgram = Path.Combine(AppState.grandParent, "program");
            Directory.CreateDirectory(sProgram);
            // the program's own build output, without the test host's files
            foreach (string sDatoteka in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory)
                .Where(f => Path.GetFileName(f).StartsWith("FUSSoap.exe", StringComparison.Ordinal) || Path.GetFileName(f).StartsWith("System.", StringComparison.Ordinal)))
            {
                File.Copy(sDatoteka, Path.Combine(sProgram, Path.GetFileName(sDatoteka)));
            }
            ProcessStartInfo zagon = new ProcessStartInfo("mono", "\"" + Path.Combine(sProgram, "FUSSoap.exe") + "\"") { UseShellExecute = false };
            using (Process program = Process.Start(zagon))
            {
                try
                {
                    // The file is written outside FU-IN and then moved in, so the running program
                    // never finds a half-written .in file.
                    File.WriteAllLines(Path.Combine(AppState.grandParent, "ZAGON.in"), Racun(Davcna, "7"));
                    File.Move(Path.Combine(AppState.grandParent, "ZAGON.in"), Path.Combine(AppState.grandParent, "FU-IN", "ZAGON.in"));
                    string sIzhod = Path.Combine(AppState.grandParent, "FU-OUT", "ZAGON.out");
                    // Waits up to 60 × 500 ms, which is 30 seconds, for the output. The extra half
                    // second after it appears lets the writer finish before the file is read.
                    for (int i = 0; i < 60 && !File.Exists(sIzhod); i++)
                    {
                        Thread.Sleep(500);
                    }
                    Thread.Sleep(500);
                    Assert.Matches(Potrjen, Izhod("ZAGON"));
                }
                finally
                {
                    // The process is killed in finally, so it does not outlive a failed assert.
                    program.Kill();
                }
            }
        }
    }
}
