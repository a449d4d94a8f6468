/*
 * Tests that change the program's look through StyleManager and BaseStyle and check it on newly
 * created and shown controls. The theme test switches a user's theme file to dark and back, then
 * checks that a new text box follows each switch. The font test sizes the font up and down and
 * checks that a label returns to its starting size. Both tests restore the normal settings in
 * finally blocks.
 */
using System.Linq;
using System.Windows.Forms;
using CommonLib.Configuration;
using RadControlsWinFormsApp1.Managers;
using RadControlsWinFormsApp1.Managers.Styles;
using Telerik.WinControls.UI;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// The user's theme file, loaded by StyleManager, colours the controls made after it.
    /// Runs in the server collection, beside the other theming test, as both set the program's theme.
    /// </summary>
    [Collection("RisServer")]
    public class ThemeTests
    {
        /// <summary>
        /// Returns the WinForms TextBox inside a shown RadTextBox, whose colour is what the user
        /// actually sees. Single throws unless the RadTextBox holds exactly one.
        /// </summary>
        private static TextBox ShownTextBox(Form aForm)
        {
            var box = new RadTextBox();
            aForm.Controls.Add(box);
            aForm.Show();
            return box.Controls.OfType<TextBox>().Single();
        }

        [Fact]
        public void SwitchingTheUsersThemeToDarkMakesTheControlsDark()
        {
            // An empty user-configuration table, filled here only with the theme choice for key 7.
            var config = new WCFClient.ServiceReference.UserConfig().l_user_config;
            Assert.Contains("ThemeDark.tssp", StyleManager.GetAvailableThemes());
            try
            {
                // The theme must first be chosen in the user configuration and then loaded for the
                // same key before it takes effect.
                Config.SetCustomThemeFile(config, 7, "ThemeDark.tssp");
                StyleManager.LoadStyleFile(config, 7);
                Assert.Equal(StyleManager.DARK, StyleManager.GetInstance().mColorMode);
                Assert.True(StyleManager.IsPerceivedColorDark(StyleManager.GetInstance().RadTextBoxBackColor));
                using (var form = new Form())
                {
                    Assert.True(StyleManager.IsPerceivedColorDark(ShownTextBox(form).BackColor));
                }
            }
            finally
            {
                // Resets to the normal theme so that later tests make light controls, which the
                // block below checks.
                Config.SetCustomThemeFile(config, 7, "ThemeNormal.tssp");
                StyleManager.LoadStyleFile(config, 7);
            }
            using (var form = new Form())
            {
                Assert.False(StyleManager.IsPerceivedColorDark(ShownTextBox(form).BackColor));
            }
        }

        [Fact]
        public void SizingTheFontUpAndDownChangesTheShownFont()
        {
            using (var form = new Form())
            {
                var label = new RadLabel { Text = "Patient" };
                form.Controls.Add(label);
                form.Show();
                float wSize = label.Font.Size;
                try
                {
                    // UpSize followed by DownSize must return the label to its exact starting
                    // size, which is compared after the finally block.
                    BaseStyle.UpSize();
                    Assert.True(label.Font.Size > wSize);
                }
                finally
                {
                    BaseStyle.DownSize();
                }
                Assert.Equal(wSize, label.Font.Size);
            }
        }
    }
}
