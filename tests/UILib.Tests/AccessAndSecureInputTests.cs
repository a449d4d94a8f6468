using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UILib.Helpers;
using UILib.Managers;
using Xunit;

namespace UILib.Tests
{
    public class AccessAndSecureInputTests
    {
        [Theory]
        [InlineData("Full", "Full")]
        [InlineData("readonly", "ReadOnly")]
        [InlineData("AddOnly", "AddOnly")]
        [InlineData("Disabled", "Disabled")]
        [InlineData("xyz", "None")]
        public void AccessLevelsParseByTheirFirstLetter(string text, string level)
        {
            Assert.Equal(level, Level.Parse(text).ToString());
        }

        [Fact]
        public void StoredPasswordsComeBackAsSecureStrings()
        {
            var container = new PasswordContainer();
            container.Initialize(new Dictionary<string, string> { { "pacs", "s3cret" } });

            var secure = container.GetPasswordByID("pacs");
            IntPtr ptr = Marshal.SecureStringToBSTR(secure);
            try
            {
                Assert.Equal("s3cret", Marshal.PtrToStringBSTR(ptr));
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
            Assert.Null(container.GetPasswordByID("ris"));
        }
    }
}
