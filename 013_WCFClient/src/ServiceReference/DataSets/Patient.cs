using System.Data;

namespace WCFClient.ServiceReference
{
    public partial class Patient
    {
        public delegate void CrossTableValidationHandler(DataTable aTable, DataRow aRow, DataColumn aColumn, ref string aMessage);

        /// <summary>
        /// Checks that span tables of the patient (e.g. fields required together).
        /// </summary>
        public event CrossTableValidationHandler CrossTableValidation;

        public void Fire_CrossTableValidation(DataTable aTable, DataRow aRow, DataColumn aColumn, ref string aMessage)
        {
            CrossTableValidationHandler wHandler = CrossTableValidation;
            if (wHandler != null)
            {
                wHandler(aTable, aRow, aColumn, ref aMessage);
            }
        }

        public partial class c_patientDataTable
        {
            /// <summary>
            /// Whether the meaningful-use fields are required for these patients.
            /// </summary>
            public bool MUFieldRequired { get; set; }
        }
    }
}
