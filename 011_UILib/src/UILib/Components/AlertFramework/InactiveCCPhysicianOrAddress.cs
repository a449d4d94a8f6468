/*
 * Raises the alert when a person on the order's c_order_cc rows, or the delivery address chosen
 * for that row, is marked inactive. IsValidationRequired first decides whether the current screen
 * and study state call for the check. New orders, and orders with no c_order_ref_addresses rows,
 * are checked against the shared Personnel lookup. Other orders use the active flags already held
 * in c_order_ref_addresses. The first inactive hit ends the search.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
    {
    public class InactiveCCPhysicianOrAddress : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew ();
            try
                {
                bool bValidationRequired = IsValidationRequired ( aContentBase, aStudyContainer );
                if ( !bValidationRequired )
                    {
                    return false;
                    }

                bool bShowAlert = false;
                if ( aStudyContainer.order != null && aStudyContainer.order.c_order.Count > 0 )
                    {
                    // Row 0 is taken as the order. An Added row is new in the dataset, and an
                    // empty c_order_ref_addresses table has nothing to compare, so both cases go
                    // to the Personnel lookup.
                    if ( aStudyContainer.order.c_order [ 0 ].RowState == System.Data.DataRowState.Added || aStudyContainer.order.c_order_ref_addresses.Count == 0 )
                        {
                        bShowAlert = ValidateAllUsingPersonnelCache ( aStudyContainer );
                        }
                    else
                        {
                        bShowAlert = ValidateOrderCCsWithc_order_ref_address ( aStudyContainer );
                        }
                    }
                return bShowAlert;
                }
            finally
                {
                sw.Stop ();
                }
            }

        private static bool ValidateOrderCCsWithc_order_ref_address ( StudyContainer aStudyContainer )
            {
            bool bShowAlert = false;
            foreach ( WCFClient.ServiceReference.Order.c_order_ccRow oOrderCC in aStudyContainer.order.c_order_cc.Rows )
                {
                // CC rows with no delivery address are skipped in this path, so their person flag
                // is not checked here either.
                if ( oOrderCC.RowState == System.Data.DataRowState.Deleted || oOrderCC.Isreport_delivery_address_keyNull () )
                    {
                    continue;
                    }
                // Either an inactive person or an inactive address is enough. Person and address
                // are matched by key in separate passes, so they need not sit on the same
                // ref-address row.
                bShowAlert = aStudyContainer.order.c_order_ref_addresses.Any ( x => ( x.person_key == oOrderCC.person_key && x.person_active_flag == "N" ) )
                            || aStudyContainer.order.c_order_ref_addresses.Any ( x => ( x.person_address_key == oOrderCC.report_delivery_address_key && x.address_active_flag == "N" ) );

                if ( bShowAlert )
                    {
                    break;
                    }
                }
            return bShowAlert;
            }

        private bool ValidateAllUsingPersonnelCache ( StudyContainer aStudyContainer )
            {
            bool bShowAlert = false;
            // The order's requested_by person and address must both be set; if either is null, no
            // CC row is checked and the alert stays off.
            bool bValidRefOrder = !aStudyContainer.order.c_order [ 0 ].IsNull ( WCFClient.DSRef.Order.c_order.requested_by_person_keyColumn.ColumnName ) &&
                                  !aStudyContainer.order.c_order [ 0 ].Isrequested_by_address_keyNull ();

            if ( !bValidRefOrder )
                {
                return bShowAlert;
                }

            Personnel oPersonnel = DataStoreBase.GetLookupDataSet<Personnel> ();
            foreach ( WCFClient.ServiceReference.Order.c_order_ccRow oOrderCc in aStudyContainer.order.c_order_cc.Rows )
                {
                if ( oOrderCc.RowState == System.Data.DataRowState.Deleted )
                    {
                    continue;
                    }
                bShowAlert = ValidateCCsUsingPersonnelCache ( oPersonnel, oOrderCc );
                if ( bShowAlert )
                    {
                    break;
                    }
                }
            return bShowAlert;
            }

        private static bool ValidateCCsUsingPersonnelCache ( Personnel aPersonnel, WCFClient.ServiceReference.Order.c_order_ccRow aOrderCC )
            {
            bool bShowAlert = false;
            // The lookup is initialised for this person key before FindByperson_key searches
            // l_person.
            aPersonnel.InitPersonnelLookupByPersonKey ( aOrderCC.person_key );
            Personnel.l_personRow oPersonRow = aPersonnel.l_person.FindByperson_key ( aOrderCC.person_key );

            // An inactive person fires the alert at once; a person not found in l_person never
            // fires it.
            if ( oPersonRow != null && oPersonRow.active_flag == "N" )
                {
                bShowAlert = true;
                }
            else if ( oPersonRow != null )
                {
                // For an active person, the alert fires only if the CC row names a delivery
                // address and that address is among the person's inactive address rows.
                bShowAlert = !aOrderCC.Isreport_delivery_address_keyNull () && oPersonRow.Getl_person_addressRows ().Any ( x => x.active_flag == "N" && x.person_address_key == aOrderCC.report_delivery_address_key );
                }
            return bShowAlert;
            }

        private bool IsValidationRequired ( Control aContentBase, StudyContainer aStudyContainer )
            {
            bool bValidationRequired = false;
            // The runtime type name is compared exactly, so a control of type Registration passes
            // this step but a subclass with another name does not.
            string sContainer = aContentBase.GetType ().Name;
            string [] oStrArray = new[] { "IVT", "ScheduleOrder", "Registration" };
            if ( oStrArray.Contains ( sContainer ) )
                {
                bValidationRequired = true;
                }

            // The later checks can only clear the flag: an order dataset with no rows, or a
            // primary study whose status is Canceled or Discontinued, turns validation off even on
            // a listed screen.
            if ( aStudyContainer.order != null && aStudyContainer.order.c_order.Count == 0 )
                {
                bValidationRequired = false;
                }
            if ( aStudyContainer.study != null && aStudyContainer.study.c_study.Count > 0 )
                {
                if ( ( aStudyContainer.study.PrimaryRow.status_code == StatusTypesStatus.Canceled.ToString () ) ||
                      ( aStudyContainer.study.PrimaryRow.status_code == StatusTypesStatus.Discontinued.ToString () ) )
                    {
                    bValidationRequired = false;
                    }
                }
            return bValidationRequired;
            }
        }
    }
