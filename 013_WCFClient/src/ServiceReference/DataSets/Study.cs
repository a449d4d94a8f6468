using System.Data;
using System.Linq;

namespace WCFClient.ServiceReference
{
    public partial class Study
    {
        public partial class c_study_item_certificationDataTable
        {
            /// <summary>
            /// Set while the certifications are changed in bulk, so column-change listeners let
            /// the changes pass.
            /// </summary>
            public bool SuspendCertColumnChangeListener { get; set; }
        }

        public partial class c_order_item_x_study_itemDataTable
        {
            /// <summary>
            /// The links of an order item to its study items.
            /// </summary>
            public c_order_item_x_study_itemRow[] FindByorder_item_key(int aOrderItemKey)
            {
                return this.Where(x => x.RowState != DataRowState.Deleted && x.order_item_key == aOrderItemKey).ToArray();
            }
        }
    }
}
