/*
 * Raises the alert when the order's requesting person (requested_by_person_key) or its
 * requested-by address is marked inactive. IsValidationRequired limits the check to the IVT,
 * ScheduleOrder and Registration screens, when order rows exist and the study is not Canceled or
 * Discontinued. A new order, or one with no c_order_ref_addresses rows, is checked against the
 * Personnel lookup. Otherwise the active flags in c_order_ref_addresses are used.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
    {
    public class InactiveReferringOrAddress : AlertBase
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
                    Personnel oPersonnel = DataStoreBase.GetLookupDataSet<Personnel> ();

                    //NOTE: Validate using personnel cache if a new order had been created or an existing order is but has no referring physician address
                    if ( aStudyContainer.order.c_order [ 0 ].RowState == System.Data.DataRowState.Added || aStudyContainer.order.c_order_ref_addresses.Count == 0 )
                        {
                        bShowAlert = ValidateReferringUsingPersonnelCache ( oPersonnel, aStudyContainer.order.c_order [ 0 ] );
                        }
                    else
                        {
                        bShowAlert = ValidateReferringUsingc_order_referring_address ( aStudyContainer );
                        }
                    }
                return bShowAlert;
                }
            finally
                {
                sw.Stop ();
                }
            }

        private static bool ValidateReferringUsingc_order_referring_address ( StudyContainer aStudyContainer )
            {
            bool bShowAlert = false;
            // A null person key skips the person test, because the typed property cannot be read
            // when the column holds null.
            if ( !(aStudyContainer.order.c_order[0]).IsNull ( WCFClient.DSRef.Order.c_order.requested_by_person_keyColumn.ColumnName ) )
                {
                bShowAlert = aStudyContainer.order.c_order_ref_addresses.Any ( x => ( x.person_key == aStudyContainer.order.c_order [ 0 ].requested_by_person_key && x.person_active_flag == "N" ) );
                }

            // The address test runs only if the person test did not already fire. Person and
            // address are matched separately, by person_key and by person_address_key.
            if ( !bShowAlert && !aStudyContainer.order.c_order [ 0 ].Isrequested_by_address_keyNull () )
                {
                bShowAlert = aStudyContainer.order.c_order_ref_addresses.Any ( x => ( x.person_address_key == aStudyContainer.order.c_order [ 0 ].requested_by_address_key && x.address_active_flag == "N" ) );
                }
            return bShowAlert;
            }

        private static bool ValidateReferringUsingPersonnelCache ( Personnel aPersonnel, WCFClient.ServiceReference.Order.c_orderRow aOrderRow )
            {
            bool bShowAlert = false;
            // Without a requesting person nothing is checked, even when an address key is set.
            if ( !aOrderRow.IsNull ( WCFClient.DSRef.Order.c_order.requested_by_person_keyColumn.ColumnName ) )
                {
                int iPersonKey = aOrderRow.requested_by_person_key;
                // The lookup is initialised for this key before l_person is searched.
                aPersonnel.InitPersonnelLookupByPersonKey ( iPersonKey );
                Personnel.l_personRow oPersonRow = aPersonnel.l_person.FindByperson_key ( iPersonKey );

                // An inactive person fires the alert at once; a person missing from l_person never
                // fires it.
                if ( oPersonRow != null && oPersonRow.active_flag == "N" )
                    {
                    bShowAlert = true;
                    }
                else if ( oPersonRow != null && !aOrderRow.Isrequested_by_address_keyNull () )
                    {
                    // For an active person, only an inactive address row of that person that
                    // carries the order's requested_by_address_key fires the alert.
                    bShowAlert = oPersonRow.Getl_person_addressRows ().Any ( x => x.active_flag == "N" && x.person_address_key == aOrderRow.requested_by_address_key );
                    }
                }
            return bShowAlert;
            }

        private bool IsValidationRequired ( Control aContentBase, StudyContainer aStudyContainer )
            {
            bool bValidationRequired = false;
            // Type names must match exactly: ScheduleOrder qualifies, but a control named
            // ScheduleOrderView would not.
            string sContainer = aContentBase.GetType ().Name;
            string [] oStrArray = new[] { "IVT", "ScheduleOrder", "Registration" };
            if ( oStrArray.Contains ( sContainer ) )
                {
                bValidationRequired = true;
                }

            // These checks can only clear the flag: an order dataset with no rows, or a primary
            // study that is Canceled or Discontinued, turns validation off.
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
