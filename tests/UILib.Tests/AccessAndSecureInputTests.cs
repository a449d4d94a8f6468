using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;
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

        [Fact]
        public void DeleteAtTheEndOfAPasswordKeepsEveryCharacter()
        {
            var box = new RadTextBox { PasswordChar = '*' };
            var helper = new SecureTextBoxHelper(box);
            helper.SetPasswordText("abc".ToCharArray());
            box.SelectionStart = box.Text.Length;
            box.SelectionLength = 0;

            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Delete) });

            Assert.Equal(3, helper.GetSecurePasswordLength());
        }

        [Fact]
        public void TextPastedAfterAPasswordIsKeptAndTypingGoesOn()
        {
            var box = new RadTextBox { PasswordChar = '*' };
            var helper = new SecureTextBoxHelper(box);
            helper.SetPasswordText("abc".ToCharArray());
            box.SelectionStart = box.Text.Length;
            box.Paste("de");

            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('f') });

            IntPtr ptr = Marshal.SecureStringToBSTR(helper.GetSecurePassword());
            try
            {
                Assert.Equal("abcdef", Marshal.PtrToStringBSTR(ptr));
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
