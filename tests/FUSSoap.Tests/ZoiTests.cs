using FUSSoap.Fiscal;
using Xunit;

namespace FUSSoap.Tests
{
    public class ZoiTests
    {
        /// <summary>
        /// The date is written as yyMMddHHmmss. In the second case the digits sum to 12 + 36 + 13 =
        /// 61, so the control digit is 1.
        /// </summary>
        [Fact]
        public void DesetiskiZapisJeZoiDavcnaDatumInKontrolnaStevilka()
        {
            // ZOI aa8e...81e5 = 226710824739574510728418061579269997029 (39 digits), 8-digit tax number,
            // 10.12.2026 10:00:00 as 261210100000, control digit = sum of the 59 digits modulo 10
            Assert.Equal("226710824739574510728418061579269997029" + "12345678" + "261210100000" + "3",
                ZOI.IzracunajDest("aa8eeaa6d6e3583cce91605ad3c081e5", "2026-12-10T10:00:00", "12345678"));
            // a small ZOI is padded with zeros to 39 digits
            Assert.Equal(new string('0', 36) + "255" + "12345678" + "261210100000" + "1",
                ZOI.IzracunajDest("000000000000000000000000000000ff", "2026-12-10T10:00:00", "12345678"));
        }
    }
}
