/*
 * Tests whether an address lies between two inclusive bounds by comparing address bytes in network
 * order, most significant first. An address whose family differs from the lower bound's is never
 * in range.
 */
using System.Net;
using System.Net.Sockets;

namespace CommonLib
{
    public class IPAddressRange
    {
        readonly AddressFamily mAddressFamily;
        readonly byte[] mLowerBytes;
        readonly byte[] mUpperBytes;

        public IPAddressRange(IPAddress aLowerInclusive, IPAddress aUpperInclusive)
        {
            mAddressFamily = aLowerInclusive.AddressFamily;
            mLowerBytes = aLowerInclusive.GetAddressBytes();
            mUpperBytes = aUpperInclusive.GetAddressBytes();
        }
        public bool IsInRange(IPAddress aAddress)
        {
            if (aAddress.AddressFamily != mAddressFamily)
            {
                return false;
            }
            byte[] lAddressBytes = aAddress.GetAddressBytes();
            bool lLowerBoundary = true, lUpperBoundary = true;
            for (int i = 0;
                i < mLowerBytes.Length &&
                (lLowerBoundary || lUpperBoundary);
                i++)
            {
                if ((lLowerBoundary && lAddressBytes[i] < mLowerBytes[i]) ||
                    (lUpperBoundary && lAddressBytes[i] > mUpperBytes[i]))
                {
                    return false;
                }
                lLowerBoundary &= (lAddressBytes[i] == mLowerBytes[i]);
                lUpperBoundary &= (lAddressBytes[i] == mUpperBytes[i]);
            }
            return true;
        }
    }
}
