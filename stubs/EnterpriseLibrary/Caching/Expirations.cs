// Stand-in for Enterprise Library 5 Caching expirations
// (Microsoft.Practices.EnterpriseLibrary.Caching.Expirations): CommonLib names the namespace in its
// using directives; no caller gives an item an expiration, so it holds only the expiration type.
namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    public interface ICacheItemExpiration
    {
    }
}
