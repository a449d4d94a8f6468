/*
 * Tests utilization-management and eligibility rules on typed Order and Study DataSets built in
 * memory. A helper makes one order with key 1 and any number of active CT100 items, each with its
 * own utilization flag. The tests check when utilization management is required and when a
 * reopened order closes again. They also check which study statuses count as active.
 */
using System.Linq;
using UILib.Helpers;
using UILib.Managers;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Utilization management and eligibility rules that work on the order and study DataSets.
    /// </summary>
    public class UtilizationAndEligibilityTests
    {
        /// <summary>
        /// Item keys run 1, 2, … in argument order, and every item points at order 1 and is active.
        /// </summary>
        private static Order OrderWith(string required, string complete, params string[] itemUMFlags)
        {
            var order = new Order();
            var o = order.c_order.Newc_orderRow();
            o["order_key"] = 1;
            o["um_required_flag"] = required;
            o["um_complete_flag"] = complete;
            order.c_order.Rows.Add(o);
            int key = 1;
            foreach (string flag in itemUMFlags)
            {
                var item = order.c_order_item.Newc_order_itemRow();
                item["order_item_key"] = key++;
                item["order_key"] = 1;
                item["um_flag"] = flag;
                item["active_flag"] = "Y";
                item["procedure_code"] = "CT100";
                order.c_order_item.Rows.Add(item);
            }
            return order;
        }

        [Fact]
        public void UMIsRequiredOnlyWhenAnOpenOrderHasAFlaggedItem()
        {
            // Required and open, with items flagged N and Y, gives true; the same order with only
            // an N item gives false.
            Assert.True(UtilizationManagementHelper.ConfirmUMRequiredFlag(OrderWith("Y", "N", "N", "Y")));
            Assert.False(UtilizationManagementHelper.ConfirmUMRequiredFlag(OrderWith("Y", "N", "N")));
            // An order with required N, complete Y and no items at all gives true.
            Assert.True(UtilizationManagementHelper.ConfirmUMRequiredFlag(OrderWith("N", "Y")));
        }

        [Fact]
        public void ReopenedOrderClosesAgainOnceNoItemAwaitsUM()
        {
            var order = OrderWith("Y", "N", "Y");
            // The reopen flag is set by column name on the order row.
            order.c_order[0]["UMReopenFlag"] = "Y";
            var container = new StudyContainer { order = order };

            // The only item has no finalized date yet, so the order stays open with complete flag
            // N.
            UtilizationManagementHelper.CheckForUMReclose(container);
            Assert.Equal("N", order.c_order[0].um_complete_flag);

            // Finalizing that item leaves no item waiting, so the next check sets the complete
            // flag to Y.
            order.c_order_item[0]["um_finalized_date"] = System.DateTimeOffset.Now;
            UtilizationManagementHelper.CheckForUMReclose(container);
            Assert.Equal("Y", order.c_order[0].um_complete_flag);
        }

        [Fact]
        public void CancelledDiscontinuedAndVoidStudiesAreNotActive()
        {
            var study = new Study();
            int key = 1;
            foreach (string status in new[] { "Scheduled", "Cancelled", "Discontinued", "Void", "Completed" })
            {
                var row = study.c_study.Newc_studyRow();
                row["study_key"] = key++;
                row["status_code"] = status;
                study.c_study.Rows.Add(row);
            }

            var active = InsuranceEligibilityManager.GetActiveStudys(study);

            // Of the five statuses only Scheduled and Completed remain, and they stay in the order
            // the rows were added.
            Assert.Equal(new[] { "Scheduled", "Completed" }, active.Select(s => s.status_code).ToArray());
        }
    }
}
