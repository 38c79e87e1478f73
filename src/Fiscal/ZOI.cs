using System;
using System.Globalization;
using System.Numerics;

namespace FUSSoap.Fiscal
{
    public static class ZOI
    {
        /* ZOI: zaščitna oznaka računa iz davčne številke, datuma in časa, številke računa, PP, naprave in zneska */
        public static string Izracunaj(params string[] vrednosti)
        {
            return FiscalHelpers.ZastitniKodIzracun(RegistrySettings.PrivateCertName, string.Concat(vrednosti));
        }
        /* 60 mest: ZOI desetiško (39) + davčna številka (8) + datum in čas izdaje yyMMddHHmmss (12) + kontrolna številka (1) */
        public static string IzracunajDest(params string[] vrednosti)
        {
            string sZoi = BigInteger.Parse("0" + vrednosti[0], NumberStyles.HexNumber).ToString(CultureInfo.InvariantCulture).PadLeft(39, '0');
            DateTime dtIzdaje = DateTime.Parse(vrednosti[1], CultureInfo.InvariantCulture);
            string sKoda = sZoi + vrednosti[2] + dtIzdaje.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
            int iVsota = 0;
            foreach (char c in sKoda)
            {
                iVsota += c - '0';
            }
            return sKoda + (iVsota % 10).ToString(CultureInfo.InvariantCulture);
        }
    }
}
