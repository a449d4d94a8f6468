using System;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// LIke and IN clauses C# style for extra joy...
/// </summary>
static class SqlStyleExtensions
{
    /// <summary>
    /// Exact, case-sensitive membership test. For example, "a".In("a","b") is true.
    /// </summary>
    public static bool In(this string me, params string[] set)
    {
        return set.Contains(me);
    }

    /// <summary>
    /// SQL-style LIKE: % matches any run of characters, . is literal, and \% is a literal percent.
    /// The whole string must match, so "abc".Like("a%") is true and "abc".Like("b%") is false.
    /// </summary>
    public static bool Like(this string me, string pattern)
    {
        Regex regex = new Regex("^"
            + pattern.Replace(".", "\\.").Replace("%", ".*").Replace("\\.*", "\\%") + "$");
        return regex.IsMatch(me);
    }
}
