/*
 * Contract returning a site DataRow looked up by site code.
 */
using System.Data;

namespace CommonLib.Validation.Interfaces
{
    public interface ISiteSearch
    {
        DataRow GetSiteByCode(string aSiteCode);
    }
}
