/*
 * Checks the text and number formatting helpers against fixed inputs: HTML and CDA to text, XSL
 * rendering, ages, date separators, BMI, UIDs, IP ranges and script evaluation. Each test builds
 * its input inline, calls one static helper or a small object, and compares the result with
 * literal expected text, so the expectations also record the exact output formats. The last test
 * gives the shared static Config an empty system-config table before parsing a time.
 */
using System;
using System.Net;
using System.Xml;
using CommonLib.XSL;
using Xunit;

namespace CommonLib.Tests
{
    public class FormattingTests
    {
        [Fact]
        public void HtmlBecomesPlainTextWithoutScripts()
        {
            // The script sits in the head and a bold tag splits the sentence, so the asserts show
            // that script text is dropped and that inline tags vanish without adding breaks inside
            // "No acute disease."
            string text = HtmlHelper.HtmlToPlainText("<html><head><script>var x = 1;</script></head><body><p>Findings:</p><p>No <b>acute</b> disease.</p></body></html>");

            Assert.Contains("Findings:", text);
            Assert.Contains("No acute disease.", text);
            Assert.DoesNotContain("var x", text);
        }

        [Fact]
        public void CdaIsRenderedThroughTheStylesheet()
        {
            var xsl = new XmlDocument();
            // The cda prefix is bound to the document's default namespace; without that binding
            // //cda:section would match nothing. The text output method keeps any XML declaration
            // out of the result.
            xsl.LoadXml(@"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:cda='urn:hl7-org:v3'>
  <xsl:output method='text'/>
  <xsl:param name='Start_Section_Text'/>
  <xsl:template match='/'><xsl:value-of select='$Start_Section_Text'/><xsl:for-each select='//cda:section'><xsl:value-of select='cda:title'/>: <xsl:value-of select='cda:text'/>;</xsl:for-each></xsl:template>
</xsl:stylesheet>");
            var cda = new XmlDocument();
            cda.LoadXml("<ClinicalDocument xmlns='urn:hl7-org:v3'><component><section><title>Impression</title><text>Normal chest</text></section></component></ClinicalDocument>");

            var transformer = new Transformer(xsl.CreateNavigator());

            // With no second argument the Start_Section_Text parameter is empty and nothing comes
            // before the section; the second call passes ">>" and it is printed first.
            Assert.Equal("Impression: Normal chest;", transformer.Transform(cda));
            Assert.Equal(">>Impression: Normal chest;", transformer.Transform(cda, ">>"));
        }

        [Fact]
        public void AgeAndSeparatorFormatting()
        {
            // Thirty years back plus one day puts the birthday tomorrow, so the completed years
            // are 29, not 30.
            DateTime dob = DateTime.Today.AddYears(-30).AddDays(1);

            Assert.Equal(29, DTHelper.GetAgeInYears(dob));
            // A birth date two days in the future gives 0 rather than a negative age.
            Assert.Equal(0, DTHelper.GetAgeInYears(DateTime.Today.AddDays(2)));
            // Dot and slash between the date parts become dashes by default, while the time's
            // colon and the dots in "p.m." stay as they are; the second call chooses "/" and also
            // replaces a backslash.
            Assert.Equal("01-02-2020 10:30 p.m.", DTHelper.ReplaceSeperator("01.02/2020 10:30 p.m."));
            Assert.Equal("01/02/2020", DTHelper.ReplaceSeperator("01.02\\2020", "/"));
        }

        [Fact]
        public void AgeStringGivesTheTwoLargestUnits()
        {
            DateTime wOn = new DateTime(2024, 3, 15);

            // From 10 June 1980 to 15 March 2024 is 43 years, 9 months and 5 days; only the two
            // largest units are shown, so the days are dropped.
            Assert.Equal("43Y 9M", DTHelper.GetAgeStringOnSpecificDate(new DateTime(1980, 6, 10), wOn));
            // 10 January to 15 March is 2 months and 5 days, and 5 days is under a week, hence
            // "0W".
            Assert.Equal("2M 0W", DTHelper.GetAgeStringOnSpecificDate(new DateTime(2024, 1, 10), wOn));
            Assert.Equal("2W 0D", DTHelper.GetAgeStringOnSpecificDate(new DateTime(2024, 3, 1), wOn));
            // A birth date after the reference date yields a message string instead of an age.
            Assert.Equal("Invalid birth date", DTHelper.GetAgeStringOnSpecificDate(new DateTime(2024, 3, 16), wOn));
        }

        [Fact]
        public void BmiFromImperialAndMetricText()
        {
            // 5 ft 10 in is 70 in, and 703 × 150 / 70² is about 21.52. The expectation is
            // formatted with the current culture, so its decimal separator matches the helper's
            // output.
            Assert.Equal(string.Format("{0:0.0}", 21.5), BMIHelper.GetBMIString("5ft 10in", "150"));
            // A zero height gives "0", while a height given in inches only gives an empty string.
            Assert.Equal("0", BMIHelper.GetBMIString("0ft 0in", "150"));
            Assert.Equal("", BMIHelper.GetBMIString("70in", "150"));
            // 70 kg / (1.75 m)² is about 22.86, shown as 22.9; a height that is not a number gives
            // "".
            Assert.Equal(string.Format("{0:0.0}", 22.9), BMIHelper.GetBMIStringMetricCM("175", "70"));
            Assert.Equal("", BMIHelper.GetBMIStringMetricCM("abc", "70"));
        }

        [Fact]
        public void UidHasRootTypeTimeAndSequence()
        {
            string[] parts = UIDHelper.Generate(UIDType.Study, "17").Split('.');

            // The root may itself contain dots, so every part before the last three is joined back
            // and compared with UIDHelper.Root.
            Assert.Equal(UIDHelper.Root, string.Join(".", parts, 0, parts.Length - 3));
            // Counting from the end: the type code for Study, then a positive number, then the
            // sequence "17" passed in, unchanged.
            Assert.Equal("2", parts[parts.Length - 3]);
            Assert.True(long.Parse(parts[parts.Length - 2]) > 0);
            Assert.Equal("17", parts[parts.Length - 1]);
        }

        [Fact]
        public void IpRangeIsInclusiveAndFamilyBound()
        {
            var range = new IPAddressRange(IPAddress.Parse("10.1.0.0"), IPAddress.Parse("10.1.255.255"));

            // The lower bound itself is in range, so the check is inclusive.
            Assert.True(range.IsInRange(IPAddress.Parse("10.1.0.0")));
            Assert.True(range.IsInRange(IPAddress.Parse("10.1.200.7")));
            Assert.False(range.IsInRange(IPAddress.Parse("10.2.0.0")));
            // The IPv4-mapped IPv6 form of an address inside the range is still refused, so the
            // candidate must be of the same address family as the bounds.
            Assert.False(range.IsInRange(IPAddress.Parse("::ffff:10.1.0.1")));
        }

        [Fact]
        public void JintEvaluatesScriptsAndRegexes()
        {
            // The value of the last expression comes back as a string; a failing script returns
            // text starting with "Error: " instead of throwing.
            Assert.Equal("7", JavascriptFuncHelper.EvalJScript("var a = 3; a + 4"));
            Assert.StartsWith("Error: ", JavascriptFuncHelper.EvalJScript("nosuchfunction()"));
            // The match ignores case and the slash is taken literally; "^knee" fails because the
            // text starts with "Left".
            Assert.True(JavascriptFuncHelper.EvalRegexOnCharArray("Left KNEE/MRI".ToCharArray(), "knee/mri"));
            Assert.False(JavascriptFuncHelper.EvalRegexOnCharArray("Left knee".ToCharArray(), "^knee"));
        }

        [Fact]
        public void BmiReadsHeightWithLeadingSpaces()
        {
            Assert.Equal(string.Format("{0:0.0}", 21.5), BMIHelper.GetBMIString("  5ft 10in", "150"));
        }

        [Fact]
        public void AgeKeepsWholeWeeksAndShowsYoungBabies()
        {
            // Three and ten days after 1 March: the ten-day age holds one whole week plus three
            // days, and the three-day age still shows "0W" instead of days alone.
            var wThreeDays = new DTHelper.Age(new DateTime(2024, 3, 1), new DateTime(2024, 3, 4));
            var wTenDays = new DTHelper.Age(new DateTime(2024, 3, 1), new DateTime(2024, 3, 11));

            Assert.Equal(1, wTenDays.Weeks);
            Assert.Equal("1W 3D", wTenDays.ToString());
            Assert.Equal("0W 3D", wThreeDays.ToString());
            // The comparison goes through the non-generic IComparer by a cast; the shorter age
            // compares as smaller.
            Assert.True(((System.Collections.IComparer)wThreeDays).Compare(wThreeDays, wTenDays) < 0);
        }

        [Fact]
        public void CdaTableRowsAndPlainCellTextAreRendered()
        {
            string cda = "<ClinicalDocument xmlns='urn:hl7-org:v3'><component><bodyChoice><StructuredBody><component><section><text>\n"
                + "  <paragraph>Knee MRI</paragraph>\n"
                + "  <table>\n    <thead><tr><th>Part</th><th>Result</th></tr></thead>\n"
                + "    <tbody><tr><td>Meniscus</td><td>Normal</td></tr></tbody>\n  </table>\n"
                + "</text></section></component></StructuredBody></bodyChoice></component></ClinicalDocument>";

            // RemoveEmptyEntries drops blank lines, so lines[0] is the first rendered text; the
            // header cells and the body cells are each required to share one line at a width of
            // 80.
            string[] lines = new CDAToTextConverter(80).Convert(cda).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal("Knee MRI", lines[0]);
            Assert.Contains(lines, l => l.Contains("Part") && l.Contains("Result"));
            Assert.Contains(lines, l => l.Contains("Meniscus") && l.Contains("Normal"));
        }

        [Fact]
        public void ExplicitPmTimeIsNotPushedIntoTheMorning()
        {
            var systemConfig = new System.Data.DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            // Config gets an empty system-config table before the parse, as in the relevance
            // tests.
            CommonLib.Configuration.Config.Initialize(systemConfig);

            DateTime wParsed;
            // The reference time is 19:00 today; an explicit "pm" must give 18:00 even though that
            // is earlier than the reference.
            Assert.True(DTHelper.SpecificTimeTryParse("6pm", DateTime.Today.AddHours(19), out wParsed));
            Assert.Equal(18, wParsed.Hour);
        }
    }
}
