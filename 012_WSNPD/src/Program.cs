/*
 * Prints the raw result of the fixed NPD test lookup, then waits for a key.
 */
using System;
using WSNPD;

namespace WSNPD
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(NDPDataStore.GetExpectedAllowedAmountTestCase());
            Console.ReadKey();
        }
    }
}
