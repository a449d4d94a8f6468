/*
 * Runs rule-based alerts for a screen and presents the ones that fire. When the class first loads,
 * it creates one shared instance of every alert class in its assembly and hooks two static checks
 * on AlertConfiguration, so each configuration row is validated by the alert named in its
 * alert_generator. The container-based EvaluateAlerts groups the active configuration rows by
 * generator and runs each alert the user may see once per row. It suppresses repeats through
 * per-screen on/off state held in weakReflistOfAlertStates and returns items sorted by display
 * order. The screen-facing EvaluateAlerts then writes or stores audit events and shows the
 * messages, and ResetAlerts clears one screen's state so its alerts can show again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;
using CommonLib.Configuration;
using UILib.Managers;

namespace UILib.Components.AlertFramework
{
    public class AlertFactory
    {

        /// <summary>
        /// Filled only by the static constructor, in whatever order GetTypes returns the types;
        /// that order is the order in which alerts are evaluated.
        /// </summary>
        private static readonly List<IAlert> mAlertTypes = new List<IAlert>();

        /// <summary>
        /// Built once per process: every type in this assembly that implements IAlert,
        /// except the interface itself and the type named "AlertBase", is instantiated with its
        /// parameterless constructor and kept as a shared singleton for all screens.
        /// </summary>
        static AlertFactory()
        {
            // The alerts live beside this class, whichever assembly first touches it.
            foreach (Type lType in typeof(AlertFactory).Assembly.GetTypes())
            {
                if (typeof (IAlert).IsAssignableFrom(lType) && !lType.Equals(typeof (IAlert))
                    && lType.Name != "AlertBase")
                {
                    mAlertTypes.Add((IAlert)(Activator.CreateInstance(lType)));
                }
            }

            // Removing before adding leaves exactly one subscription of this handler, even if it
            // was attached already.
            WCFClient.ServiceReference.AlertConfiguration.ErrorCheck -= new WCFClient.ServiceReference.AlertConfiguration.ErrorCheckHandler(AlertConfiguration_ErrorCheck);
            WCFClient.ServiceReference.AlertConfiguration.ErrorCheck += new WCFClient.ServiceReference.AlertConfiguration.ErrorCheckHandler(AlertConfiguration_ErrorCheck);

            WCFClient.ServiceReference.AlertConfiguration.IsDescriptionRequiredCheck -= new WCFClient.ServiceReference.AlertConfiguration.IsDescriptionRequiredCheckHandler(AlertConfiguration_IsDescriptionRequiredCheck);
            WCFClient.ServiceReference.AlertConfiguration.IsDescriptionRequiredCheck += new WCFClient.ServiceReference.AlertConfiguration.IsDescriptionRequiredCheckHandler(AlertConfiguration_IsDescriptionRequiredCheck);
        }

        /// <summary>
        /// Lets the configuration decide whether a row may carry its own description: the alert
        /// whose class name equals alert_generator answers. A row with a null generator, or one
        /// that names no loaded alert, allows a description.
        /// </summary>
        static bool AlertConfiguration_IsDescriptionRequiredCheck(WCFClient.ServiceReference.AlertConfiguration.l_alert_configurationRow aDataRow)
        {
            foreach (IAlert lAlert in GetAlerts())
            {
                if (!aDataRow.Isalert_generatorNull() && lAlert.GetType().Name.Equals(aDataRow.alert_generator))
                {
                    return lAlert.IsACustomDescriptionAllowed();
                }
            }
            return true;
        }
        

        /// <summary>
        /// Hands parameter validation of a configuration row to the alert named by alert_generator
        /// and returns that alert's message. The empty string comes back when the generator is null
        /// or matches no alert.
        /// </summary>
        static string AlertConfiguration_ErrorCheck(WCFClient.ServiceReference.AlertConfiguration.l_alert_configurationRow aDataRow)
        {
            foreach (IAlert lAlert in GetAlerts())
            {
                if (!aDataRow.Isalert_generatorNull() && lAlert.GetType().Name.Equals(aDataRow.alert_generator))
                {
                    return lAlert.ParameterValidation(aDataRow);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so every caller iterates the same singleton
        /// alert instances.
        /// </summary>
        public static List<IAlert> GetAlerts()
        {
            return mAlertTypes;
        }

        /// <summary>
        /// These are class names, the same strings EvaluateAlerts compares with alert_generator;
        /// non-configurable alerts are left out.
        /// </summary>
        public static List<string> GetAlertNames()
        {
            List<string> lAlertNames = new List<string>();
            foreach (IAlert lAlert in GetAlerts())
            {
                if (lAlert.IsConfigurable())
                {
                    lAlertNames.Add(lAlert.GetType().Name);
                }
            }
            return lAlertNames;
            
        }


        /// <summary>
        /// Prefers the containers passed in. When there are none, it reads a public
        /// StudyContainerFromDB property from the screen through reflection, so any control that
        /// exposes such a property works without a shared interface. The result can be empty.
        /// </summary>
        private static List<StudyContainer> GetStudyContainers(MultiStudyContainer aStudyContainer, Control contentBase)
        {
            List<StudyContainer> lContainers = new List<StudyContainer>();
            // Count() > 0 makes an empty MultiStudyContainer fall back to the screen property,
            // just as null does.
            if (aStudyContainer != null && aStudyContainer.Count() > 0)
            {
                lContainers.AddRange(aStudyContainer.ToArray());
            }
            else
            {
                PropertyInfo propertyInfo = contentBase.GetType().GetProperty("StudyContainerFromDB", BindingFlags.Instance | BindingFlags.Public);
                if (propertyInfo != null)
                {
                    // The as-cast turns a property of another type, or a null value, into no
                    // container instead of an exception.
                    StudyContainer lContainer = propertyInfo.GetValue(contentBase, null) as StudyContainer;
                    if (lContainer != null)
                    {
                        lContainers.Add(lContainer);
                    }
                }

            }
            return lContainers;
        }

        /// <summary>
        /// Produces the fired alerts for one screen, sorted by display order. Each alert that is
        /// permitted and configured runs once per active configuration row. For a row it stops at
        /// the first container that fires, and a firing that was already shown and still holds is
        /// dropped through GetAlertState.
        /// </summary>
        public static List<AlertItem> EvaluateAlerts(MultiStudyContainer aStudyContainer, Control contentBase)
        {
            List<AlertItem> lAlertMessages = new List<AlertItem>();

            List<StudyContainer> lContainers = GetStudyContainers(aStudyContainer, contentBase);
            //Verify that container has a patient
            if (lContainers.Count == 0)
            {
                // With no container, no alert runs and no on/off state is touched.
                return lAlertMessages;
            }

          
            AlertConfiguration lQueryActiveFlagY = DataStore.GetLookupDataSet<AlertConfiguration>();
            Hashtable lQueryHashtable = new Hashtable();
            // Only rows whose active_flag is 'Y' count, so deactivating a row removes it from
            // evaluation entirely.
            foreach (DataRow lRow in lQueryActiveFlagY.l_alert_configuration.Select("active_flag = 'Y'"))
            {
                AlertConfiguration.l_alert_configurationRow lRowSD = (AlertConfiguration.l_alert_configurationRow)lRow;
                // Groups the rows by alert_generator; for example, three active rows naming one
                // class give that class a list of three and three evaluations.
                List<AlertConfiguration.l_alert_configurationRow> lQueryRows = lQueryHashtable[lRowSD.alert_generator] as List<AlertConfiguration.l_alert_configurationRow>;
                if (lQueryRows == null)
                {
                    lQueryRows = new List<AlertConfiguration.l_alert_configurationRow>();
                    lQueryHashtable[lRowSD.alert_generator] = lQueryRows;
                }
                lQueryRows.Add(lRowSD);
            }

            foreach (IAlert lAlert in GetAlerts())
            {
                // An alert runs only when some active row names its class; PatientFlagAlert is the
                // one exception and runs even without a row.
                if (lQueryHashtable.ContainsKey(lAlert.GetType().Name) || lAlert.GetType().Name.Equals("PatientFlagAlert"))
                { 
                    string lClassName = lAlert.GetType().Name;
                    
                    //Verify the Alert security is set 

                    if (AccessManager.GetAccessLevel("Alert." + lClassName) != Level.Full && AccessManager.GetAccessLevel("Alert." + lClassName) != Level.ReadOnly)
                    {
                        // Without Full or ReadOnly access to 'Alert.' plus the class name, the
                        // alert is skipped before its state is read or changed.
                        continue;
                    }
                    List<AlertConfiguration.l_alert_configurationRow> lList = lQueryHashtable[lClassName] as List<AlertConfiguration.l_alert_configurationRow>;
                    if (lList == null)
                    { 
                        // An empty list still lets the loop below run once, with a null row.
                        lList = new List<AlertConfiguration.l_alert_configurationRow>();
                    }
                    //Make sure that the alert has configuration settings
                    if (lAlert.IsConfigurable() && lList.Count <= 0)
                    {
                        // A configurable alert needs a row, because the item built below takes its
                        // code and description from that row.
                        continue;
                    }
                    
                    AlertConfiguration.l_alert_configurationRow lAlertConfigurationRow = null;
                    int i = 0;

                    // The do-while runs the body at least once. With an empty list it runs once
                    // and the row stays null. With n rows it runs n times: for two rows, i is 0
                    // and then 1, and the loop exits when i becomes 2.
                    do 
                    {
                        if (i < lList.Count)
                        {
                            lAlertConfigurationRow = lList[i];
                        }

                        bool lExecuteAlert = false;
                        try
                        {
                            // With several containers, the alert fires if any of them makes
                            // Execute return true; the remaining containers are not checked.
                            foreach (StudyContainer lContainer in lContainers)
                            {
                                lExecuteAlert = lAlert.Execute(lContainer, contentBase, lAlertConfigurationRow);
                                if (lExecuteAlert) { break; }
                            }
                            
                            // State is keyed by screen, class, configuration row and parameters,
                            // so a condition that stays true is shown only once. When the alert
                            // does not fire, its state is set back to off so it can show again
                            // later.
                            if (lExecuteAlert && IsAlertStateOn(lAlert, contentBase,GetAlertParams( lAlertConfigurationRow)))
                            {
                                //Alert is On so do not show
                                lExecuteAlert = false;
                            }
                            else
                            {
                                // Reached in two cases. When the alert did not fire, its state is
                                // set back to off. When it fires for the first time, its state is
                                // turned on, so the next evaluation suppresses it.
                                SetAlertStatus(lAlert, contentBase, lExecuteAlert, GetAlertParams( lAlertConfigurationRow));
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure is logged and evaluation moves on to the next row and
                            // alert. If Execute threw before any container fired, no item is
                            // produced for this row.
                            if (lAlert.IsConfigurable())
                            {
                                Logger.WriteError(string.Format("Failed to execute alert {0} with error: {1}", lAlertConfigurationRow.alert_generator, e.Message)); 
                            }
                            else
                            {
                                Logger.WriteError(string.Format("Failed to execute alert {0} with error: {1}", lAlert.GetType().FullName, e.Message)); 
                            }
                        }
                            
                        if (lExecuteAlert)
                        {
                            AlertItem lAlertItem = new AlertItem();
                            // Auditing is off unless the row's audit_flag is 'Y', so an alert that
                            // runs without a row is never audited.
                            lAlertItem.mAuditFlag = false;
                            if (lAlertConfigurationRow != null)
                            {
                                if (lAlertConfigurationRow.audit_flag == "Y") 
                                {
                                    lAlertItem.mAuditFlag = true;
                                }
                            }


                            // A configurable alert that allows custom descriptions shows the row's
                            // description. It falls back to the alert's default text only when the
                            // description is null and the default is non-empty; otherwise the
                            // default text is used. The code is the row's configuration code, or
                            // the class full name for a non-configurable alert.
                            if (lAlert.IsConfigurable())
                            {
                                if (lAlert.IsACustomDescriptionAllowed())
                                {
                                    lAlertItem.mDisplayMessage = lAlertConfigurationRow.alert_generator;

                                    if (lAlertConfigurationRow.IsdescriptionNull() && lAlert.GetDefaultDescription() != null && lAlert.GetDefaultDescription().Length > 0)
                                    {
                                        lAlertItem.mDisplayMessage = lAlert.GetDefaultDescription();
                                    }
                                    else
                                    {
                                        lAlertItem.mDisplayMessage = lAlertConfigurationRow.description;
                                    }
                                }
                                else
                                {
                                    lAlertItem.mDisplayMessage = lAlert.GetDefaultDescription();
                                }
                                lAlertItem.mAlertCode = lAlertConfigurationRow.alert_configuration_code;
                            }
                            else
                            {
                                lAlertItem.mDisplayMessage = lAlert.GetDefaultDescription();
                                lAlertItem.mAlertCode = lAlert.GetType().FullName;
                            }
                            // '#MUEd#' is first rewritten to '#MUProvidedEducation#'. That token
                            // then receives the first visit's key inside its markers: visit_key 42
                            // turns it into '#MUProvidedEducation42#'. With no visit row, the
                            // token is removed.
                            if (lAlertItem.mDisplayMessage.Contains("#MUEd#"))
                            {
                                lAlertItem.mDisplayMessage = lAlertItem.mDisplayMessage.Replace("#MUEd#", "#MUProvidedEducation#");
                            }
                            if (lAlertItem.mDisplayMessage.Contains("#MUProvidedEducation#"))
                            {
                                // The visit key always comes from the first container, even when a
                                // different container fired.
                                if (lContainers[0].visit != null && lContainers[0].visit.c_visit != null && lContainers[0].visit.c_visit.Rows.Count > 0)
                                {
                                    lAlertItem.mDisplayMessage = lAlertItem.mDisplayMessage.Replace("#MUProvidedEducation#", string.Format("#MUProvidedEducation{0}#", lContainers[0].visit.c_visit[0].visit_key));
                                }
                                else
                                {
                                    lAlertItem.mDisplayMessage = lAlertItem.mDisplayMessage.Replace("#MUProvidedEducation#", "");
                                }
                            }
                            if (lAlertConfigurationRow != null)
                            {
                                // An alert that runs without a row sorts with display order 0.
                                lAlertItem.mDisplayOrder = lAlertConfigurationRow.display_order;
                            }
                            else
                            {
                                lAlertItem.mDisplayOrder = 0;
                            }
                            // The caller reads the row's CDS fields and generator from here to
                            // decide how to present the item.
                            lAlertItem.mAlertRow = lAlertConfigurationRow;
                            lAlertMessages.Add(lAlertItem);
                        }
                        i++;
                    } while (i < lList.Count);
                }
            }
            // Sorts through AlertItem.CompareTo, ascending by mDisplayOrder; List.Sort is not
            // stable, so items with equal orders can come out in any order.
            lAlertMessages.Sort();

            return lAlertMessages;
        }

        /// <summary>
        /// A null row maps to null, which GetAlertState treats as "". A row maps to its own
        /// configuration code and its parameters, so two rows of one alert keep their own state.
        /// </summary>
        private static object GetAlertParams(AlertConfiguration.l_alert_configurationRow wAlertRow)
        {
            if (wAlertRow == null) 
            {
                return null;
            }
            return wAlertRow.alert_configuration_code + "~" + (wAlertRow.Isalert_parametersNull() ? "" : wAlertRow.alert_parameters);
        }

        /// <summary>
        /// One entry per screen, alert type and parameter string. When onoffFlag is true, the alert
        /// was shown and has kept firing ever since.
        /// </summary>
        private class AlertState
        {
            public Type typ;
            public bool onoffFlag;
            public string parameters = "";
        }

        /// <summary>
        /// Records whether the alert fired, so a firing counts as new only after a non-firing
        /// evaluation set the state back to off.
        /// </summary>
        private static void SetAlertStatus(IAlert wAlert, Control aContentBase, bool aBlnAlert, object aAlertParameters)
        {
            AlertState lAlertState = GetAlertState(wAlert, aContentBase, aAlertParameters);
            lAlertState.onoffFlag = aBlnAlert;
        }

        /// <summary>
        /// Reading the state of a key that has not been seen creates it as off, as a side effect.
        /// </summary>
        private static bool IsAlertStateOn(IAlert wAlert, Control aContentBase, object aAlertParameters)
        {
            AlertState lAlertState = GetAlertState(wAlert, aContentBase, aAlertParameters);
            return lAlertState.onoffFlag;
        }

        /// <summary>
        /// Finds or creates the state stored under the alert's full type name followed by the
        /// parameter string. For example, a row with code C and no parameters is stored under the
        /// alert's full name followed by 'C~'. Screens are held through WeakReference keys, and
        /// entries whose control was collected or disposed are removed after the scan.
        /// </summary>
        private static AlertState GetAlertState(IAlert wAlert, Control aContentBase, object aAlertParameters)
        {
            List<WeakReference> lRemove = new List<WeakReference>();
            AlertState lAlertState = null;

            // A null parameter object, from a run without a row, becomes "", so all such runs of
            // one alert type share one state per screen.
            if (aAlertParameters == null)
            {
                aAlertParameters = "";
            }

            try
            {
                WeakReference lRefKey = null;
                Hashtable lHashTable = null;
                
                // Entries to drop are gathered in lRemove and removed after the loop, because a
                // Hashtable cannot be changed while its Keys are being enumerated.
                foreach (WeakReference lWeakRef in weakReflistOfAlertStates.Keys)
                {
                    // IsAlive is tested before Target is cast, so a collected control is dropped
                    // rather than dereferenced.
                    if (!lWeakRef.IsAlive || ((Control)(lWeakRef.Target)).IsDisposed)
                    {
                        lRemove.Add(lWeakRef);
                        continue;
                    }
                    // Reference equality ties the state to this exact control instance, not to
                    // other open instances of the same screen class.
                    if (lWeakRef.Target == aContentBase)
                    {
                        lHashTable = (Hashtable)weakReflistOfAlertStates[lWeakRef];
                        if (lHashTable.Contains(wAlert.GetType().FullName + aAlertParameters.ToString()))
                        {
                            lAlertState = (lHashTable[wAlert.GetType().FullName + aAlertParameters.ToString()] as AlertState);
                        }
                        else
                        {
                            lRefKey = lWeakRef;
                            lAlertState = new AlertState();
                            lAlertState.onoffFlag = false;
                            lAlertState.typ = wAlert.GetType();
                            lAlertState.parameters = aAlertParameters.ToString();
                            lHashTable[wAlert.GetType().FullName + aAlertParameters.ToString()] = lAlertState;
                        }
                        
                    }
                }

                if (lRefKey != null)
                {
                    weakReflistOfAlertStates[lRefKey] = lHashTable;
                }
                foreach (WeakReference lRem in lRemove)
                {
                    weakReflistOfAlertStates.Remove(lRem);
                }

            }
            finally
            {
                // Runs even if the scan threw. With no match, for example on a screen seen for the
                // first time, it adds a new weak key with a table holding a fresh off state.
                if (lAlertState == null)
                {
                    Hashtable lhashTable = new Hashtable();
                    lAlertState = new AlertState();
                    lAlertState.onoffFlag = false;
                    lAlertState.typ = wAlert.GetType();
                    lAlertState.parameters = aAlertParameters.ToString();
                    lhashTable[wAlert.GetType().FullName + aAlertParameters.ToString()] = lAlertState;

                    // The control is held only weakly, so this cache alone does not keep a closed
                    // screen from being collected.
                    weakReflistOfAlertStates.Add(new WeakReference(aContentBase), lhashTable);
                }
            }

            return lAlertState;
        }


        /// <summary>
        /// Maps a WeakReference to a screen Control onto a Hashtable of state keys and AlertState
        /// objects. WeakReference keys compare by reference, so lookups scan every key and compare
        /// Target.
        /// </summary>
        private static Hashtable weakReflistOfAlertStates = new Hashtable();

        /// <summary>
        /// Screen-level entry point: it evaluates alerts, records audit events and shows the
        /// messages. A non-null aContentBase must be a UserControl, because the casts throw for any
        /// other type.
        /// </summary>
        public static void EvaluateAlerts(object aContentBase, MultiStudyContainer aStudyContainerFromDB)
        {
            if (aContentBase == null || ((UserControl)aContentBase).ParentForm == null)
            {
                // A control that is not yet on a form, or no longer on one, is not evaluated.
                return;
            }

            //Verify the Alert security is set 
            if (AccessManager.GetAccessLevel("Clinical.AlertFramework") != Level.Full)
            {
                return;
            }

            // Outside the main shell form, a screen is evaluated only when its control class name
            // exactly matches one of these names.
            String[] ControlNameArray = new string[] { "ScheduleOrder", "Registration", "PerformExam", "ViewEdit" };
            // These control names are never evaluated, even inside the main shell.
            String[] IgnoreControlNameArray = new string[] { "PatientMergeDetrailPanel", "ReportingPeerReviewQa" };


            UserControl lUserControl = aContentBase as UserControl;
            //What Form?  
            string lControlName = lUserControl.GetType().Name;
            string lFormName = lUserControl.ParentForm.GetType().FullName;
            
            if (!lUserControl.IsDisposed)
            {
                if (lFormName.Equals("MainApp.MainShell") || ControlNameArray.Any(x => x.Equals(lControlName)))
                {
                    if (!IgnoreControlNameArray.Any(x => x.Equals(lControlName)))
                    {

                        // Only the filtered, sorted items that fired and were not suppressed reach
                        // this point.
                        List<AlertItem> lAlerts = EvaluateAlerts(aStudyContainerFromDB, (Control)aContentBase);
                        if (lAlerts.Count > 0)
                        {
                            // Every control named pnlHideLoad anywhere in the screen's tree is
                            // hidden before messages appear.
                            foreach (Control ctrl in ((Control)aContentBase).Controls.Find("pnlHideLoad", true))
                            {
                                ctrl.Visible = false;
                            }
                            List<AuditEvent> alertAuditEvents = new List<AuditEvent>();
                            // Items exist only when the same inputs produced at least one
                            // container, so index 0 is present here.
                            StudyContainer currentStudyCont = GetStudyContainers(aStudyContainerFromDB, (Control)aContentBase)[0];
                            // Audit events stored on the container by an earlier call are carried
                            // forward and written together with the new ones.
                            AuditEvent[] allAuditEvents = currentStudyCont.allAuditEvents;
                            if (currentStudyCont.allAuditEvents != null)
                            {
                                alertAuditEvents.AddRange(allAuditEvents);
                            }
                            StringBuilder lMessage = new StringBuilder();
                            foreach (AlertItem lAlert in lAlerts)
                            {
                                // Each audited alert becomes an event with 'Alert:' plus the alert
                                // code as message and the display text as notes, stamped with
                                // local time and UTC offset.
                                if (lAlert.mAuditFlag)
                                {
                                    AuditEvent Item2 = new AuditEvent();
                            Item2.Message = "Alert:" + lAlert.mAlertCode;
                            Item2.Notes = lAlert.mDisplayMessage;
                            WCFClient.ServiceReference.DateTimeOffset dto = new WCFClient.ServiceReference.DateTimeOffset();
                            dto.DateTime = System.DateTimeOffset.Now.DateTime;
                            // Offset.TotalMinutes is the whole offset expressed in minutes.
                            dto.OffsetMinutes = (short)System.DateTimeOffset.Now.Offset.TotalMinutes;
                            Item2.TimeOfAuditEvent = dto;
                            alertAuditEvents.Add(Item2);  
                                }
                                // For a user with Full access to the row's generator, a row with
                                // any non-blank CDS field gets its own 'Clinical Decision Support'
                                // box listing resource, link, funding and author. The continue
                                // then keeps that alert out of the combined message. A ReadOnly
                                // user sees the same alert in the combined message instead.
                                if (lAlert.mAlertRow != null && AccessManager.GetAccessLevel("Alert." +  lAlert.mAlertRow.alert_generator) == Level.Full)
                                {
                                    if ((!lAlert.mAlertRow.Iscds_authorNull() && lAlert.mAlertRow.cds_author.Trim().Length > 0) 
                                        || (!lAlert.mAlertRow.Iscds_funding_sourceNull() && lAlert.mAlertRow.cds_funding_source.Trim().Length > 0)
                                        || (!lAlert.mAlertRow.Iscds_resource_linkNull() && lAlert.mAlertRow.cds_resource_link.Trim().Length > 0)
                                        || (!lAlert.mAlertRow.Iscds_resource_sourceNull() && lAlert.mAlertRow.cds_resource_source.Trim().Length > 0))
                                    {
                                        StringBuilder lCDS_Message = new StringBuilder();
                                        lCDS_Message.Append(lAlert.mDisplayMessage);
                                        lCDS_Message.Append(Environment.NewLine);
                                        lCDS_Message.Append(Environment.NewLine + "Resource: \t");
                                        if (!lAlert.mAlertRow.Iscds_resource_sourceNull())
                                        {
                                            lCDS_Message.Append(lAlert.mAlertRow.cds_resource_source);
                                        }
                                        lCDS_Message.Append(Environment.NewLine + "Resource link: \t");
                                        if (!lAlert.mAlertRow.Iscds_resource_linkNull())
                                        {
                                            lCDS_Message.Append("<a href='");
                                            lCDS_Message.Append(lAlert.mAlertRow.cds_resource_link);
                                            lCDS_Message.Append("'>");
                                            lCDS_Message.Append("Additional CDS information");
                                            lCDS_Message.Append("</a>");
                                        }
                                        lCDS_Message.Append(Environment.NewLine + "Funding: \t");
                                        if (!lAlert.mAlertRow.Iscds_funding_sourceNull())
                                        {
                                            lCDS_Message.Append(lAlert.mAlertRow.cds_funding_source);
                                        }
                                        lCDS_Message.Append(Environment.NewLine + "CDS author: \t");
                                        if (!lAlert.mAlertRow.Iscds_authorNull())
                                        {
                                            lCDS_Message.Append(lAlert.mAlertRow.cds_author);
                                        }
                                        lCDS_Message.Append("");
                                        RadMessageBoxHelper.ShowMessageBox(lCDS_Message.ToString(), "Clinical Decision Support", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation, MessageBoxDefaultButton.Button1, GetStudyContainers(aStudyContainerFromDB, (Control)aContentBase)[0]);
                                        continue;
                                    }
                                }
                               
                                // Messages end up separated by a blank line: 'A' then 'B' gives
                                // 'A', newline, newline, 'B', newline.
                                if (lMessage.Length > 0)
                                {
                                    lMessage.Append(Environment.NewLine);
                                }
                                lMessage.Append(lAlert.mDisplayMessage);
                                lMessage.Append(Environment.NewLine);
                            }
                            if (alertAuditEvents.Count > 0)
                            {
                                // Events are written only when the container has a saved study,
                                // that is a study_key above -1, and writing clears the stored
                                // list. Otherwise the events are kept on the container in
                                // allAuditEvents for a later call.
                                if (currentStudyCont != null && currentStudyCont.study != null &&
                                    currentStudyCont.study.c_study.Count > 0 && currentStudyCont.study.PrimaryRow.study_key > -1)
                                {
                                    foreach (var alertAuditEvent in alertAuditEvents)
                                    {
                                        DataStore.WriteAuditLogMessage("Alert:" + alertAuditEvent.Message, alertAuditEvent.Notes,
                                                                       currentStudyCont.patient.c_patient[0].patient_key, currentStudyCont.visit.c_visit[0].visit_key, 
                                                                       currentStudyCont.study.PrimaryRow.order_key, currentStudyCont.study.PrimaryRow.study_key, false);
                                    }
                                    currentStudyCont.allAuditEvents = null;
                                }
                                else
                                {
                                    currentStudyCont.allAuditEvents = alertAuditEvents.ToArray();
                                }
                            }


                            string lMessageStr = lMessage.ToString();
                            // When every fired alert went to its own CDS box, the combined text is
                            // empty and no 'Alert' box is shown.
                            if (lMessageStr.Trim().Length > 0)
                            {
                                RadMessageBoxHelper.BeginShowMessageBox(lMessageStr, "Alert", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Info, MessageBoxDefaultButton.Button1, GetStudyContainers(aStudyContainerFromDB, (Control)aContentBase)[0]);
                            }
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Forgets all alert state for one screen, so every alert can fire and show again on the
        /// next evaluation. It has the same parent-form and access guards as EvaluateAlerts, so
        /// without Full access nothing is cleared.
        /// </summary>
        public static void ResetAlerts(object aContentBase)
        {
            if (aContentBase == null || ((UserControl)aContentBase).ParentForm == null)
            {
                return;
            }

            //Verify the Alert security is set 
            if (AccessManager.GetAccessLevel("Clinical.AlertFramework") != Level.Full)
            {
                return;
            }

            if (weakReflistOfAlertStates.Count == 0)
            {
                return;
            }

            WeakReference lRefKey = null;
            foreach (WeakReference lWeakRef in weakReflistOfAlertStates.Keys)
            {
                // Keys are compared by reference to the control; the removal happens after the
                // loop because the keys are being enumerated.
                if (lWeakRef.Target == aContentBase)
                {
                    lRefKey = lWeakRef;
                }
            }
            if (lRefKey != null)
            {
                weakReflistOfAlertStates.Remove(lRefKey);
            }
        }


    }
}
