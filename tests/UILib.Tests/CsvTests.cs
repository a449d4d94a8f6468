/*
 * Round-trips values through Csv.Escape and Csv.Unescape: a value with a comma or a double quote
 * is wrapped in quotes with inner quotes doubled, and a plain value is left as it is.
 */
using UILib.Helpers;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Worklist export writes each value through Csv.Escape.
    /// </summary>
    public class CsvTests
    {
        [Theory]
        [InlineData("Smith, John", "\"Smith, John\"")]
        [InlineData("5' 10\"", "\"5' 10\"\"\"")]
        [InlineData("plain", "plain")]
        public void ValuesAreQuotedOnlyWhenNeededAndComeBackUnchanged(string value, string escaped)
        {
            Assert.Equal(escaped, Csv.Escape(value));
            Assert.Equal(value, Csv.Unescape(escaped));
        }
    }
}
