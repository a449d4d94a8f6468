/*
 * Contract for a collection of IStudyContainer items, added one at a time or from DataSet arrays.
 * It offers indexed access, two array views, Count and NegativeCount.
 */
namespace CommonLib.Validation.Interfaces
{
    public interface IMultiStudyContainer
    {
        void Add(IStudyContainer aStudyContainer, bool aAddAsIs = false);
        void Add(System.Data.DataSet[] aDataSets);
        IStudyContainer[] ToFullArray();
        IStudyContainer getStudyContainer(int aIndex);
        IStudyContainer[] ToArray();
        int Count();
        int NegativeCount();
    }
}
