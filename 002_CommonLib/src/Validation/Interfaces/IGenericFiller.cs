/*
 * Contract that fills the named tables, selected by aFillBy and aFilterValue, into an
 * IStudyContainer.
 */
namespace CommonLib.Validation.Interfaces
{
    public interface IGenericFiller
    {
        IStudyContainer Fill(string aFillBy, string aFilterValue, string[] aTablesToFill);
    }
}
