/*
 * Checks the Lang resource accessors. Each property returns its key's neutral text, and the format
 * strings fit the argument order their callers pass. Setting the static Lang.Culture changes
 * lookups, while a missing translation falls back to the neutral text.
 */
using System.Globalization;
using Localization;
using Xunit;

namespace Localization.Tests
{
    public class LangTests
    {
        [Fact]
        public void PropertyReturnsTheTextOfItsKey()
        {
            Assert.Equal("Credit Card", Lang.Credit_Card);
            Assert.Equal("The CCDA for {0} (Accession #: {1}) is attached to this message",
                Lang.TheCCDAfor_0__Accession__1__isattachedtothismessage);
        }

        [Fact]
        public void FormatTextsTakeTheArgumentsTheirCallersPass()
        {
            // The arguments go first, middle, last, yet the result starts with the last name, so
            // the format places argument 2 before 0 and 1.
            Assert.Equal("Smith, John Q", string.Format(Lang.FORMATpatientname201, "John", "Q", "Smith"));
            Assert.Equal("Smith, John Q 45Y (F)", string.Format(Lang.FORMATpatientnamewithagegender20134, "John", "Q", "Smith", "45Y", "(F)"));
            Assert.Equal("Insurance is required", string.Format(Lang._0IsRequired1, "Insurance"));
            Assert.Equal("5 mg of Midazolam", string.Format(Lang._01Of2, 5, "mg", "Midazolam"));
            // The text starts with a space, so it can be appended straight to a count.
            Assert.Equal("12 studies pending signature", 12 + Lang.studiespendingsignaturelc);
        }

        [Fact]
        public void CultureSwitchesLookupsAndFallsBackToTheNeutralText()
        {
            var before = Lang.Culture;
            try
            {
                // Lang.Culture is static, so it is put back in finally for the other tests.
                Lang.Culture = new CultureInfo("fr-FR");
                Assert.Equal(Lang.ResourceManager.GetString("Credit Card", CultureInfo.InvariantCulture), Lang.Credit_Card);
                // A key with no entry yields null rather than an exception.
                Assert.Null(Lang.ResourceManager.GetString("NoSuchKeyInLang", Lang.Culture));
            }
            finally { Lang.Culture = before; }
        }
    }
}
