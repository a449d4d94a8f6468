/*
 * Tests three things: access-level parsing, the password container that hands stored passwords
 * back as SecureString, and SecureTextBoxHelper, which keeps a secure copy of what goes into a
 * masked RadTextBox. Key events are raised by calling Control's protected handlers through
 * reflection, so the box reacts as if the key had been pressed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;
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
            // The cases show that lower case is accepted and that text whose first letter matches
            // no level gives None.
            Assert.Equal(level, Level.Parse(text).ToString());
        }

        [Fact]
        public void StoredPasswordsComeBackAsSecureStrings()
        {
            var container = new PasswordContainer();
            container.Initialize(new Dictionary<string, string> { { "pacs", "s3cret" } });

            Assert.Equal("s3cret", container.GetPasswordByID("pacs").ToManagedString());
            // An id that was never stored gives null rather than an empty password.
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

            // With the caret at the end and nothing selected, Delete has no character to remove,
            // so the secure copy must stay at three characters.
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

            // After the paste the caret sits behind "de", so the typed f is appended after it in
            // the secure copy.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('f') });

            Assert.Equal("abcdef", helper.GetSecurePassword().ToManagedString());
        }
    }
}
