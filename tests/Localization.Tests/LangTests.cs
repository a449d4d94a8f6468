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
        public void CultureSwitchesLookupsAndFallsBackToTheNeutralText()
        {
            var before = Lang.Culture;
            try
            {
                Lang.Culture = new CultureInfo("fr-FR");
                Assert.Equal(Lang.ResourceManager.GetString("Credit Card", CultureInfo.InvariantCulture), Lang.Credit_Card);
                Assert.Null(Lang.ResourceManager.GetString("NoSuchKeyInLang", Lang.Culture));
            }
            finally { Lang.Culture = before; }
        }
    }
}
