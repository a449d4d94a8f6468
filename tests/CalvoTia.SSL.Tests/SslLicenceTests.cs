using System;
using System.IO;
using CalvoTia.SSL;
using Xunit;

namespace CalvoTia.SSL.Tests
{
    // The licence check stays in force: these tests only show it refusing.
    public class SslLicenceTests
    {
        // key[16] is a digit, key[18..22] the licence number, key[24] 'F' reads the licence file from disk.
        const string Key = "ABCDEFGHIJKLMNOP1Q23456XF";

        static void WriteLicence(int yymm, int number)
        {
            using (var w = new BinaryWriter(File.Create("smo123456.lic")))
            { w.Write(0); w.Write(yymm); w.Write(number); }
        }

        [Fact]
        public void ExpiredLicenceFileIsRefusedAndItsDateReported()
        {
            WriteLicence(1021, 123456);
            try
            {
                int yymm = -1;
                Assert.False(Ssl.SslLicValid(Key, ref yymm));
                Assert.Equal(1001, yymm);
            }
            finally { File.Delete("smo123456.lic"); }
        }
    }
}
