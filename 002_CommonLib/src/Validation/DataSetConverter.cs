/*
 * Offers a fixed, exclusive dropdown of dataset names for validation rules. The names are held in
 * a public static array that is filled the first time GetStandardValues finds it empty.
 */
using System.ComponentModel;

namespace CommonLib.Validation
{
    public class DataSetConverter : StringConverter
    {
        public static string[] sDataSets = new string[] { };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // An empty array means the list is not yet filled. After the first call it holds five
            // names.
            if (sDataSets.Length == 0)
            {
                InitDataSetList();
            }

            return new TypeConverter.StandardValuesCollection(sDataSets);
        }

        /// <summary>
        /// Called only once when list of datasets is built
        /// </summary>
        private void InitDataSetList()
        {
            sDataSets = new string[] { "Patient", "Visit", "Order", "Study", "ScanDocumentList" };
        }
    }
}
