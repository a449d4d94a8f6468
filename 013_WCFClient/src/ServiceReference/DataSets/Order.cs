namespace WCFClient.ServiceReference
{
    public partial class Order
    {
        public partial class c_order_itemRow
        {
            /// <summary>
            /// An item ordered from an EMR carries the EMR's own procedure description.
            /// </summary>
            public bool IsEMROrderItem()
            {
                return !Isordered_procedure_descriptionNull() && ordered_procedure_description.Trim().Length > 0;
            }

            public string OrderedProcedureDescription()
            {
                return IsEMROrderItem() ? ordered_procedure_description : null;
            }
        }
    }
}
