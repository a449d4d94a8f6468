/*
 * Memoizes ICD code id lookups per scheme and code in one process-wide concurrent dictionary. A
 * miss queries DataStore using the current time, and FlushCache empties the dictionary so that
 * later calls query again.
 */
using System;
using System.Collections.Concurrent;
using WCFClient;

namespace UILib.Helpers
{
  public static class IcdCodeHelper
  {
    private static ConcurrentDictionary<string, int> cache = new ConcurrentDictionary<string, int>();

    public static int FindIcdCodeIdByNameAndScheme(string aCode, string aScheme)
    {
      string key = GetCacheKey(aCode, aScheme);

      return cache.GetOrAdd(key, (x) => DataStore.FindIcdCodeIdByNameAndScheme(aCode, aScheme, DateTime.Now));
    }

    private static string GetCacheKey(string aCode, string aScheme)
    {
      // For example, scheme "S" and code "C" give the key "S.C".
      return string.Format("{0}.{1}", aScheme, aCode);
    }

    public static void FlushCache()
    {
      cache.Clear();
    }
  }
}
