/*
 * Shows insurance eligibility results in a non-modal dialog, with one tab per request tuple, each
 * holding an embedded web browser and a toolstrip. DisplayDetails fills an HTML template read from
 * a folder beside the executable, replacing its placeholders with escaped JSON, warning markup and
 * a request URL. Each toolstrip item carries its targets in its Tag, often as an object array. The
 * handlers for history, show-all, paste, copy and print read those arrays by fixed index, so the
 * order built here must stay in step with them. Hidden developer buttons appear only on a
 * Ctrl+Shift click of the toolstrip, and RemoveItemsWeAreWaitingOn prunes the shared monitoring
 * collections under a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Drawing;
using CommonLib;

using Telerik.WinControls.UI;
using UILib.Forms;
using WCFClient;
using UILib.Helpers;
using UILib.Controls;
using Image = System.Drawing.Image;
using WCFClient.ServiceReference;
using UILib.GlobalHooks;
using Telerik.WinControls;
using static CommonLib.EligibilityHelper;
using static MainApp.Content.Registration.Insurance.PFRHelper;
using MainApp.Content.Registration.Insurance;

namespace UILib.Managers
{
    public partial class InsuranceEligibilityManager
    {
        /// <summary>
        /// For each tuple, Item1 is the JSON to render. Item2 is the response row, which supplies
        /// the service type code and processing_engine. Item3 supplies the warning, the URL parts
        /// and the raw results. aSummaryText is reassigned from each row's warning column, so the
        /// text shown comes from the rows.
        /// </summary>
        public static void DisplayDetails(List<Tuple<string, DataRow, DataRow>> wServiceTypeRequests, System.Windows.Forms.Control aParentControl, string aSummaryText, int aVisitKey)
        {
            // The dialog is built in code and shown with Show, not ShowDialog, so this method
            // returns while the dialog stays open.
            PopupDialogBase wParent = new PopupDialogBase();
            wParent.Text = "Insurance Eligibility Details";
            // A 1x1 button placed off-screen at (-100,-100) and set as CancelButton lets Escape
            // close the dialog through Btn_Click, without a visible close control; TabStop false
            // keeps focus from tabbing onto it.
            RadButton wbtnprojectDeleteClose = new RadButton();
            wbtnprojectDeleteClose.Size = new Size(1, 1);
            wbtnprojectDeleteClose.Click += new EventHandler(Btn_Click);
            wParent.CancelButton = wbtnprojectDeleteClose;
            wbtnprojectDeleteClose.Location = new Point(-100, -100);
            wbtnprojectDeleteClose.TabStop = false;
            wParent.Controls.Add(wbtnprojectDeleteClose);
            // The size is capped at 1300x700 and shrunk to the working area when the screen is
            // smaller; for example, a 1280x680 working area gives a 1280x680 dialog.
            Size wMaxSize = new Size(1300, 700);
            System.Windows.Forms.Screen wMyScreen = System.Windows.Forms.Screen.FromControl(aParentControl);
            if (wMyScreen.WorkingArea.Width < wMaxSize.Width || wMyScreen.WorkingArea.Height < wMaxSize.Height)
            {
                wMaxSize = new Size(wMyScreen.WorkingArea.Width, wMyScreen.WorkingArea.Height);
            }
            wParent.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            wParent.Size = wMaxSize;
            wParent.MinimumSize = new Size(1100, 400);
            RadPageView rpgControl = new RadPageView();
            ((RadPageViewStripElement)rpgControl.GetChildAt(0)).StripButtons = ~StripViewButtons.None;
            rpgControl.Dock = DockStyle.Fill;
            wParent.Controls.Add(rpgControl);
            // Centres the dialog on the screen that holds the parent, for example (1920-1300)/2 =
            // 310 and (1080-700)/2 = 190 on a 1920x1080 screen at the origin; this location is
            // used when the start position is switched to Manual below.
            wParent.Location = new Point(wMyScreen.Bounds.X + (wMyScreen.Bounds.Width - wMaxSize.Width) / 2, wMyScreen.Bounds.Y + (wMyScreen.Bounds.Height - wMaxSize.Height) / 2);
            foreach (Tuple<string, DataRow, DataRow> aServiceTypeRequest in wServiceTypeRequests)
            {
                string wJson = aServiceTypeRequest.Item1;
                DataRow wResponseRow = aServiceTypeRequest.Item2;
                DataRow dr = aServiceTypeRequest.Item3;

                Telerik.WinControls.UI.RadPageViewPage wPage = new Telerik.WinControls.UI.RadPageViewPage();
                // The first page added uses the display template under a fixed caption. Every
                // later page uses the stdisplay template and takes its caption from the service
                // type lookup.
                string wFile = "display";
                if (rpgControl.Pages.Count == 0)
                {
                    wPage.Text = "Insurance Coverage";
                }
                else
                {
                    wFile = "stdisplay";
                    InsuranceServiceType.l_insurance_service_typeRow wStRow = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.InsuranceServiceType>().l_insurance_service_type.FindByinsurance_service_type_code(wResponseRow["insurance_service_type_code"].ToString());
                    // A service type code missing from the lookup means no caption, so the page is
                    // disposed and that tuple gets no tab.
                    if (wStRow == null)
                    {
                        wPage.Dispose();
                        continue;
                    }
                    wPage.Text = wStRow.description;
                }
                rpgControl.Pages.Add(wPage);
                // The template is read from disk for every tab, so a missing template file throws
                // here and no dialog is shown.
                string wTmpPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Eligible";
                string wHtml = System.IO.File.ReadAllText(wTmpPath + "\\" + wFile + ".html");
                wHtml = wHtml.Replace("~~LOCAL_PATH~~", wTmpPath);
                // ToScriptString escapes the JSON so that it can sit inside a script string
                // literal in the template.
                wHtml = wHtml.Replace("~~JSON~~", ToScriptString(wJson));
                aSummaryText = dr["warning"] as string;
                if (aSummaryText != null && aSummaryText.Length > 0)
                {
                    // Each "<br>" in the warning becomes a cell boundary, so "A<br>B" renders as
                    // two cells, A and B, in a single table row after a 6-pixel spacer cell.
                    string wFix = "<table cellspacing=0 cellpadding=0 border=0><tr><td width=6></td><td>" + aSummaryText.Replace("<br>", "</td><td>") + "</td></tr></table><br>";
                    wFix.Replace("'", "\\'");
                    // The table markup is wrapped in a script snippet that appends a 'Warnings'
                    // panel via plugin.buildPanelUI; ToScriptString keeps its quotes and angle
                    // brackets from ending the single-quoted string.
                    wFix = @"    
        wCoverageSection = $('<section/>').addClass('coverage-section')
	    wCoverageSection.append(plugin.buildPanelUI('Warnings', '" + ToScriptString(wFix) + @"', null, 'test123'));
	    $('body').append(wCoverageSection);";
                    wHtml = wHtml.Replace("~~Summary~~", wFix);
                }
                else
                {
                    // With no warning, the placeholder is still replaced, so no literal
                    // ~~Summary~~ reaches the page.
                    wHtml = wHtml.Replace("~~Summary~~", "");
                }
                // The URL is the plain concatenation of the two URL columns, with no formatting
                // applied.
                wHtml = wHtml.Replace("~~URL~~", dr["url_part_a"].ToString() + dr["url_part_b"].ToString());

                System.Windows.Forms.WebBrowser wwb = new System.Windows.Forms.WebBrowser();
                // The name "html" is what tb_ButtonClick searches for with Controls.Find.
                wwb.Name = "html";
                wwb.DocumentText = wHtml;
                wwb.Dock = DockStyle.Fill;

                System.Windows.Forms.ToolStrip wtb = new System.Windows.Forms.ToolStrip();
                // Clicks on the strip itself, not on its buttons, go to tb_Click, which reveals
                // the hidden developer buttons.
                wtb.Click += tb_Click;
                wtb.Dock = DockStyle.Top;
                System.Windows.Forms.ToolStripButton wPrintButton = new System.Windows.Forms.ToolStripButton("Print");
                wtb.Items.Add(wPrintButton);
                wPrintButton.Click += wPrint_Click;
                wPrintButton.Tag = wwb;

                System.Windows.Forms.ToolStripButton wCopyBtn = new System.Windows.Forms.ToolStripButton("Copy");
                System.Windows.Forms.ToolStripButton wCopyBtn2 = new System.Windows.Forms.ToolStripButton("Copy 270/271");

                System.Windows.Forms.ToolStripSeparator wSeparator = new ToolStripSeparator();
                wtb.Items.Add(wSeparator);
                // The show-all Tag layout is {browser, copy button, row, flag}; a true flag means
                // the next click shows result_before_special_conditions.
                System.Windows.Forms.ToolStripButton wShowHideIrrelevant = new System.Windows.Forms.ToolStripButton("Show All");
                wShowHideIrrelevant.Name = "FullDetails";
                wtb.Items.Add(wShowHideIrrelevant);
                wShowHideIrrelevant.Click += new EventHandler(wFullDetails_Click);
                wShowHideIrrelevant.Tag = new object[] { wwb, wCopyBtn, dr, true };
                // With no pre-special-conditions result there is nothing to toggle to, so the
                // button starts disabled.
                if (dr["result_before_special_conditions"] == System.DBNull.Value)
                {
                    wShowHideIrrelevant.Enabled = false;
                }
                wSeparator = new System.Windows.Forms.ToolStripSeparator();
                wtb.Items.Add(wSeparator);
                System.Windows.Forms.ToolStripDropDownButton wDropDown = new System.Windows.Forms.ToolStripDropDownButton();
                wDropDown.Text = "     History:";
                // History is loaded lazily on first opening; the handler detaches itself so the
                // list is built only once per dropdown.
                wDropDown.DropDownOpening += new EventHandler(dd_DropDownOpening);
                // dd_DropDownOpening reads indexes 0, 1 and 3 to 6 of this array, so their
                // positions must not change.
                wDropDown.Tag = new object[] { aVisitKey, dr, wDropDown, wwb, wShowHideIrrelevant, wCopyBtn, wCopyBtn2 };
                wtb.Items.Add(wDropDown);
                wSeparator = new System.Windows.Forms.ToolStripSeparator();
                wtb.Items.Add(wSeparator);
                wSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                wtb.Items.Add(wSeparator);
                System.Windows.Forms.ToolStripButton wPasteButton = new System.Windows.Forms.ToolStripButton("Paste");
                wPasteButton.Name = "Paste";
                wCopyBtn.Name = "Copy";
                wCopyBtn2.Name = "CopyX12";
                wPasteButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                wtb.Items.Add(wPasteButton);
                wPasteButton.Click += wPasteJson_Click;
                // wPasteJson_Click expects exactly {browser, copy button, show-all button} in this
                // order.
                wPasteButton.Tag = new object[] { wwb, wCopyBtn, wShowHideIrrelevant };


                wSeparator = new System.Windows.Forms.ToolStripSeparator();
                wSeparator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                wtb.Items.Add(wSeparator);
                wCopyBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                wtb.Items.Add(wCopyBtn);
                wCopyBtn.Click += wCopyJson_Click;
                // The raw_result value may be DBNull; wCopyJson_Click casts with "as string", so a
                // DBNull tag copies nothing.
                wCopyBtn.Tag = dr["raw_result"];
                wCopyBtn2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                wtb.Items.Add(wCopyBtn2);
                wCopyBtn2.Click += WCopyX12Json_Click;
                // url_part_b is used as a composite format string whose placeholders take the
                // comma-separated parts of url_part_a, so "a,b" with "X{0}*{1}~" gives "Xa*b~";
                // too few parts for the placeholders makes String.Format throw.
                string wUrlPartB = dr["url_part_b"].ToString();
                string[] wStuff = dr["url_part_a"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string wFormatted = String.Format(wUrlPartB, wStuff);
                // The 270 request text and the stored 271 response are combined, each broken into
                // one X12 segment per line by FormatX12.
                wCopyBtn2.Tag = "270:\r\n" + FormatX12(wFormatted) + "\r\n\r\n271:\r\n" + FormatX12(dr["x12_271"]);
                // The copy, paste and X12 buttons start hidden and are shown only by a Ctrl+Shift
                // click handled in tb_Click.
                wPasteButton.Visible = false;
                wCopyBtn.Visible = false;
                wCopyBtn2.Visible = false;
                // Only users with full access get a button that switches the engine for the next
                // re-verify; its Tag holds the engine name other than the one that produced this
                // response.
                if (AccessManager.GetAccessLevel("Clinical.Coverage.Details.AlternateProcessingEngine") == Level.Full)
                {
                    ToolStripButton wALTBtn = new System.Windows.Forms.ToolStripButton("Use");
                    if (wResponseRow["processing_engine"].ToString() == "Availity")
                    {
                        wALTBtn.Tag = "Eligible";
                    }
                    else
                    {
                        wALTBtn.Tag = "Availity";
                    }
                    wALTBtn.Text = "Use " + wALTBtn.Tag.ToString();
                    wALTBtn.Name = "Use";
                    wALTBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
                    wtb.Items.Add(wALTBtn);
                    // The Use button starts hidden too; tb_Click reveals it because its name
                    // starts with "Use".
                    wALTBtn.Visible = false;
                    wALTBtn.Click += new System.EventHandler(WRunButton_Click);
                }
                // The engine suffix is appended to the dialog title at most once, even when
                // several tabs share the same engine.
                if (wResponseRow["processing_engine"].ToString() == "Availity")
                {
                    if (!wParent.Text.Contains("(Availity)"))
                    {
                        wParent.Text += "  (Availity)";
                    }
                }
                else
                {
                    // Clearing the tag for the other engine keeps tb_Click from ever revealing the
                    // X12 copy button on this tab.
                    wCopyBtn2.Tag = null;
                    if (!wParent.Text.Contains(@"(Eligible)"))
                    {
                        wParent.Text += @"  (Eligible)";
                    }
                }
                wPage.Controls.Add(wwb);
                // Added after the browser, the toolstrip is docked first and claims the top edge,
                // and the Fill browser takes the rest.
                wPage.Controls.Add(wtb);
            }
            // A desktop alert popup gets an unowned dialog at the location computed above; any
            // other parent owns the dialog and it centres on that parent.
            if (aParentControl is DesktopAlertPopup)
            {
                wParent.StartPosition = FormStartPosition.Manual;
                wParent.Show();
            }
            else
            {
                wParent.Show(aParentControl);
            }
        }

        private static void WRunButton_Click(object sender, EventArgs e)
        {
            ToolStripButton wb = (ToolStripButton)sender;
            // Only a static value is set here; the message tells the user that it applies to the
            // next re-verify.
            RadMessageBoxHelper.ShowMessageBox("The next re-verify will use " + wb.Tag.ToString());
            EligibilityHelper.mOneTimeAlternateProcessingEngine = wb.Tag.ToString();
        }

        private static void Btn_Click(object sender, EventArgs e)
        {
            RadButton wbtn = (RadButton)sender;
            //  HACK.  Below is done because on Windows 7/8, closing a form puts focus on another Window rather than the form that opened it.  This is the simplest solution that I could find
            CtrHelper.MainShell.BeginInvoke(new Action<Form>(DelayedClose), wbtn.Parent);
        }

        /// <summary>
        /// Runs after the click handler has returned because Btn_Click posts it with BeginInvoke;
        /// once the dialog closes, focus and activation go back to the main shell.
        /// </summary>
        private static void DelayedClose(Form frm)
        {
            frm.Close();
            CtrHelper.MainShell.Focus();
            CtrHelper.MainShell.Activate();
        }
        /// <summary>
        /// Anything that is not a string, such as DBNull, yields an empty string; for a string, a
        /// line break goes after each '~' so that each segment is on its own line.
        /// </summary>
        private static string FormatX12(Object v)
        {
            if (v is String)
            {
                return v.ToString().Replace("~", "~\r\n");
            }
            return "";
        }

        private static string ToScriptString(string aText)
        {
            StringBuilder wSb = new StringBuilder(aText.Length);
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': wSb.Append("\\\\"); break;
                    case '"': wSb.Append("\\\""); break;
                    case '\'': wSb.Append("\\'"); break;
                    case '\r': wSb.Append("\\r"); break;
                    case '\n': wSb.Append("\\n"); break;
                    case '<': wSb.Append("\\u003c"); break;
                    case '>': wSb.Append("\\u003e"); break;
                    case '&': wSb.Append("\\u0026"); break;
                    case '\u2028': wSb.Append("\\u2028"); break;
                    case '\u2029': wSb.Append("\\u2029"); break;
                    default: wSb.Append(c); break;
                }
            }
            return wSb.ToString();
        }
        private static void WCopyX12Json_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                System.Windows.Forms.ToolStripButton wItem = (System.Windows.Forms.ToolStripButton)sender;
                // The tag is null when the response came from the other engine, and then nothing
                // is copied.
                string wText = wItem.Tag as string;
                if (wText != null)
                {
                    Clipboard.SetText(wText);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the history menu from the server copy of the visit's eligibility data, merged
        /// with local rows the server does not have yet. It lists requests newest first, skips
        /// duplicate results and checks the entry for the request currently shown.
        /// </summary>
        private static void dd_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownButton wDropDown = (ToolStripDropDownButton)sender;
            // Detaching first means a later opening reuses the items built here instead of adding
            // them again.
            wDropDown.DropDownOpening -= dd_DropDownOpening;
            object[] wTag = (object[])wDropDown.Tag;
            int wVisitKey = (int)wTag[0];
            DataRow dr = (DataRow)wTag[1];
            // The filter is built from the key's text, for example "eligibility_request_key = 42";
            // indexing [0] requires the local DataSet to hold that request row.
            DataRow wvisitDr = dr.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + dr["eligibility_request_key"]?.ToString())[0];
            WebBrowser wWebBrowser = (WebBrowser)wTag[3];
            ToolStripButton wShowHideIrrelevant = (ToolStripButton)wTag[4];
            ToolStripButton wCopyBtn = (ToolStripButton)wTag[5];
            ToolStripButton wCopyXJsonBtn = (ToolStripButton)wTag[6];
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                WCFClient.ServiceReference.EligibilityRequest wd = WCFClient.DataStore.GetEligibilityByVisitKey(wVisitKey);
                WCFClient.ServiceReference.InsuranceServiceType wLookupDs = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.InsuranceServiceType>();
                List<string> wAlreadyAddedInts = new List<string>();
                // This walks every row in the local request table, not only the current request,
                // so unsaved local requests also appear in the history.
                foreach (DataRow wElr in wvisitDr.Table.Rows)
                {
                    if (wd.c_eligibility_request.FindByeligibility_request_key((int)wElr["eligibility_request_key"]) == null)
                    {
                        WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow ndr = wd.c_eligibility_request.Newc_eligibility_requestRow();
                        // Values are copied column by column, matched by name, so columns present
                        // in only one schema are left at their defaults.
                        foreach (DataColumn wCol in ((DataRow)ndr).Table.Columns)
                        {
                            bool ro=wCol.ReadOnly;
                            if (wElr.Table.Columns.Contains(wCol.ColumnName))
                            {
                                ((DataRow)ndr)[wCol] = wElr[wCol.ColumnName];
                            }
                            wCol.ReadOnly=ro;
                        }
                        wd.c_eligibility_request.Addc_eligibility_requestRow(ndr);
                    }
                }
                // Responses are merged the same way, keyed by their request key, so each merged
                // request keeps a response to pair with below.
                foreach (DataRow wrst in dr.Table.Rows)
                {
                    if (wd.c_eligibility_response.FindByeligibility_request_key((int)wrst["eligibility_request_key"]) == null)
                    {
                        WCFClient.ServiceReference.EligibilityRequest.c_eligibility_responseRow ndr = wd.c_eligibility_response.Newc_eligibility_responseRow();
                        foreach (DataColumn wCol in ((DataRow)ndr).Table.Columns)
                        {
                            bool ro = wCol.ReadOnly;
                            if (wrst.Table.Columns.Contains(wCol.ColumnName))
                            {
                                ((DataRow)ndr)[wCol] = wrst[wCol.ColumnName];
                            }
                            wCol.ReadOnly = ro;
                        }
                        wd.c_eligibility_response.Addc_eligibility_responseRow(ndr);
                    }
                }

                // An empty filter selects all rows, and the sort puts the newest request first.
                foreach (WCFClient.ServiceReference.EligibilityRequest.c_eligibility_requestRow wDr in wd.c_eligibility_request.Select("", "last_updated desc"))
                {
                    // Only the first response of each request is shown; a request with no response
                    // would throw here.
                    WCFClient.ServiceReference.EligibilityRequest.c_eligibility_responseRow wResultsR = wDr.Getc_eligibility_responseRows()[0];
                    StringBuilder wSb = new StringBuilder();
                    if (!wResultsR.Israw_resultNull()) wSb.Append(wResultsR.raw_result);
                    if (!wResultsR.Isresult_before_special_conditionsNull()) wSb.Append(wResultsR.result_before_special_conditions);
                    // The duplicate key is raw_result followed by
                    // result_before_special_conditions; since the newest comes first, an older
                    // identical result is dropped.
                    if (wAlreadyAddedInts.Contains(wSb.ToString()))
                    {  //  dont want to add duplicates
                        continue;
                    }
                    wAlreadyAddedInts.Add(wSb.ToString());
                    bool wChecked = false;
                    if (wDr.eligibility_request_key.Equals(dr["eligibility_request_key"]))
                    {
                        wChecked = true;
                    }
                    // Spaces and '*' are trimmed from the code before the lookup, so " 30*" is
                    // looked up as "30"; an unknown code is shown as the trimmed code itself.
                    InsuranceServiceType.l_insurance_service_typeRow wStLookupRow = wLookupDs.l_insurance_service_type.FindByinsurance_service_type_code(wDr.insurance_service_type_code.Trim(new char[] { ' ', '*' }));
                    string wSt = wStLookupRow == null ? wDr.insurance_service_type_code.Trim(new char[] { ' ', '*' }) : wStLookupRow.description;
                    string wCoverageStatus = "";
                    string wCoInsurance = "";
                    string wCoPay = "";
                    string wRemainingDeductable = "";
                    if (!wResultsR.Iscoverage_statusNull()) wCoverageStatus = wResultsR.coverage_status;
                    if (!wResultsR.Isco_insuranceNull()) wCoInsurance = wResultsR.co_insurance;
                    if (!wResultsR.Isco_payNull()) wCoPay = wResultsR.co_pay;
                    if (!wResultsR.Isremaining_deductableNull()) wRemainingDeductable = wResultsR.remaining_deductable;

                    // Missing values leave blanks, so a response with only a coverage status of
                    // "Active" reads "<date> - Active <service> (coins: %, copay: $, deduct: $)".
                    string wText = String.Format("{0} - {1} {2}  (coins: {3}%, copay: ${4}, deduct: ${5})", DTHelper.DateTimeToString(wDr.last_updated.DateTime), wCoverageStatus, wSt, wCoInsurance, wCoPay, wRemainingDeductable);
                    wDropDown.DropDownItems.Add(wText);
                    wDropDown.DropDownItems[wDropDown.DropDownItems.Count - 1].Click += new EventHandler(InsuranceEligibilityManager_Click);
                    // InsuranceEligibilityManager_Click reads this array by these six positions.
                    wDropDown.DropDownItems[wDropDown.DropDownItems.Count - 1].Tag = new object[] { wWebBrowser, wShowHideIrrelevant, wCopyBtn, wResultsR, wDropDown , wCopyXJsonBtn};
                    ((ToolStripMenuItem)wDropDown.DropDownItems[wDropDown.DropDownItems.Count - 1]).Checked = wChecked;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Makes the chosen history entry the only checked one and re-renders the tab from that
        /// response's raw result. It also resets the show-all button and the copy tags to match the
        /// new response and swaps the engine suffix in the caption of the browser's parent.
        /// </summary>
        private static void InsuranceEligibilityManager_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem wSender = (ToolStripMenuItem)sender;
            // Clearing every sibling first makes the menu behave like a radio group.
            foreach (ToolStripMenuItem wItem in ((ToolStripDropDownMenu)wSender.GetCurrentParent()).Items)
            {
                wItem.Checked = false;
            }
            ((ToolStripMenuItem)sender).Checked = true;

            ToolStripMenuItem wSender8 = (ToolStripMenuItem)sender;
            WebBrowser wWebBrowser = (WebBrowser)((object[])wSender8.Tag)[0];
            ToolStripButton wShowHideIrrelevant = (ToolStripButton)((object[])wSender8.Tag)[1];
            ToolStripButton wCopyBtn = (ToolStripButton)((object[])wSender8.Tag)[2];
            ToolStripDropDownButton wDropDown = (ToolStripDropDownButton)((object[])wSender8.Tag)[4];
            ToolStripButton wCopyXJsonBtn = (ToolStripButton)((object[])wSender8.Tag)[5];
            wDropDown.Text = "   History: " + wSender8.Text;
            EligibilityRequest.c_eligibility_responseRow wrst = (EligibilityRequest.c_eligibility_responseRow)((object[])wSender8.Tag)[3];
            // The toggle always restarts at "Show All" with a true flag, whichever state the
            // previous response was left in.
            wShowHideIrrelevant.Text = "Show All";
            if (!wrst.Isresult_before_special_conditionsNull())
            {
                wShowHideIrrelevant.Enabled = true;
                wShowHideIrrelevant.Tag = new object[] { wWebBrowser, wCopyBtn, wrst, true };
            }
            else wShowHideIrrelevant.Enabled = false;
            string wRawResult = wrst.Israw_resultNull() ? null : wrst.raw_result;
            wCopyBtn.Tag = wRawResult;

            string wTmpPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Eligible";
            string wHtml = System.IO.File.ReadAllText(wTmpPath + "\\display.html");
            wHtml = wHtml.Replace("~~LOCAL_PATH~~", wTmpPath);
            // A null raw result renders an empty JSON string instead of throwing in
            // ToScriptString.
            wHtml = wHtml.Replace("~~JSON~~", ToScriptString(wRawResult ?? ""));
            wHtml = wHtml.Replace("~~Summary~~", "");
            wHtml = wHtml.Replace("~~URL~~", wrst.url_part_a+ wrst.url_part_b);
            wWebBrowser.DocumentText = wHtml;
            // The engine is detected from the raw JSON text, by the eligible_id field holding the
            // engine name.
            if (wRawResult != null && wRawResult.Contains("eligible_id\":\"Availity\""))
            {
                wWebBrowser.Parent.Text = wWebBrowser.Parent.Text.Replace("  (Eligible)", "  (Availity)");
            }
            else
            {
                wWebBrowser.Parent.Text = wWebBrowser.Parent.Text.Replace("  (Availity)", "  (Eligible)");
            }
            if (wrst.c_eligibility_requestRow["processing_engine"].ToString().Equals("Availity"))
            {
                // The X12 button is revealed only if the copy button is already visible, that is,
                // after a Ctrl+Shift click, keeping the developer buttons hidden together.
                if (wCopyBtn.Visible)
                {
                    wCopyXJsonBtn.Visible = true;
                }
                // This builds the 270/271 text in the same way as DisplayDetails, from this
                // response's own URL parts and stored 271.
                string wUrlPartB = wrst["url_part_b"].ToString();
                string[] wStuff = wrst["url_part_a"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string wFormatted = String.Format(wUrlPartB, wStuff);
                wCopyXJsonBtn.Tag = "270:\r\n" + FormatX12(wFormatted) + "\r\n\r\n271:\r\n" + FormatX12(wrst["x12_271"]);
            }
            else
            {
                wCopyXJsonBtn.Visible = false;
                wCopyXJsonBtn.Tag = null;
            }
        }

        /// <summary>
        /// Toggles between the pre-special-conditions result and the raw result. The flag is
        /// flipped inside the shared Tag array so that the next click goes the other way.
        /// </summary>
        private static void wFullDetails_Click(object sender, EventArgs e)
        {
            ToolStripButton wb = (ToolStripButton)sender;
            WebBrowser wWebBrowser = (WebBrowser)((object[])wb.Tag)[0];
            ToolStripButton wCopyBtn = (ToolStripButton)((object[])wb.Tag)[1];
            DataRow dr = (DataRow)((object[])wb.Tag)[2];
            bool wShowAll = (bool)((object[])wb.Tag)[3];
            ((object[])wb.Tag)[3] = !wShowAll;
            string wQ = "";
            // A true flag shows result_before_special_conditions and relabels the button to hide;
            // false goes back to raw_result.
            if (wShowAll == true)
            {
                wQ = dr["result_before_special_conditions"].ToString();
                wb.Text = "Hide Irrelevant Entries";
            }
            else
            {
                wQ = dr["raw_result"].ToString();
                wb.Text = "Show All";
            }
            // Only text that looks like a result object, starting with {"created_at" after
            // whitespace, is rendered and set as the copy text; otherwise only the label and flag
            // change.
            if (wQ.Trim(new char[] { ' ', '\n', '\t', '\r' }).StartsWith("{\"created_at\""))
            {
                wCopyBtn.Tag = wQ;
                string wTmpPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Eligible";
                string wHtml = System.IO.File.ReadAllText(wTmpPath + "\\display.html");
                wHtml = wHtml.Replace("~~LOCAL_PATH~~", wTmpPath);
                wHtml = wHtml.Replace("~~JSON~~", ToScriptString(wQ));
                wHtml = wHtml.Replace("~~Summary~~", "");
                wWebBrowser.DocumentText = wHtml;
            }
        }

        /// <summary>
        /// The keyboard state is read at click time, so both Ctrl and Shift must be held while
        /// clicking the strip.
        /// </summary>
        private static void tb_Click(object sender, EventArgs e)
        {
            ToolStrip wtb = (ToolStrip)sender;
            if (GlobalHooks.Keyboard.IsKeyPressed(System.Windows.Forms.Keys.ControlKey) && GlobalHooks.Keyboard.IsKeyPressed(System.Windows.Forms.Keys.ShiftKey))
            {
                foreach (ToolStripItem wb in wtb.Items)
                {
                    if (wb.Name == "Copy" || wb.Name == "Paste" || wb.Name == "CopyX12" || wb.Name.StartsWith("Use"))
                    {
                        // An X12 button with a null tag stays hidden, so the X12 copy appears only
                        // where 270/271 text was built.
                        if (wb.Name == "CopyX12" && wb.Tag == null) continue;
                        wb.Visible = true;
                    }
                }
            }

        }
        /// <summary>
        /// The tag must be a Visit response row; the URL is copied only when both parts are
        /// non-null.
        /// </summary>
        private static void wCopyURL_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ToolStripButton wb = (ToolStripButton)sender;
                Visit.c_eligibility_responseRow wResults = (Visit.c_eligibility_responseRow)wb.Tag;
                if (!wResults.Isurl_part_aNull() && !wResults.Isurl_part_bNull())
                {
                    Clipboard.SetText(wResults.url_part_a + wResults.url_part_b);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Stops monitoring the eligibility requests of the given visit, except those added to monitoring less than four minutes ago.
        /// </summary>
        /// <param name="mDSVisit">The visit whose eligibility requests are no longer monitored.</param>
        public static void RemoveItemsWeAreWaitingOn(Visit mDSVisit)
        {
            if (mDSVisit == null)
            {
                return;
            }
            // Keys come from the visit's own request rows and from each patient insurance row that
            // has a request key, so a key can be listed twice; each removal checks before it
            // removes.
            List<int> wKeys = new List<int>();
            foreach (Visit.c_eligibility_requestRow aDr in mDSVisit.c_eligibility_request.Select())
            {
                wKeys.Add(aDr.eligibility_request_key);
            }
            foreach (Visit.c_visit_x_patient_insuranceRow wPFR in mDSVisit.c_visit_x_patient_insurance.Select())
            {
                if (PFRHelper.HasEligiblityRequestKey(wPFR))
                {
                    wKeys.Add(PFRHelper.GetEligiblityRequestKey(wPFR, DataRowVersion.Current));
                }
            }
            foreach (int wKey in wKeys)
            {
                // A key with a timestamp is kept while it is at most 4 minutes old, since the
                // check is strictly greater: one added 3 minutes ago is skipped, while one added 5
                // minutes ago is removed. Keys with no timestamp skip the age check.
                if (wKeysToMonitorDt.ContainsKey(wKey))
                {
                    if (!wKeysToMonitorDt.ContainsKey(wKey)) continue;
                    if (!(DateTime.Now.Subtract((DateTime)wKeysToMonitorDt[wKey]).TotalMinutes > 4)) continue;
                }
                if (wKeysToMonitor.Contains(wKey) || wKeysStillActive.ContainsKey(wKey))
                {
                    // All four collections are cleared under the lock on wKeysToMonitor, so code
                    // taking that same lock never sees a key in only some of them.
                    lock (wKeysToMonitor)
                    {
                        if (wKeysToMonitorDt.Contains(wKey))
                        {
                            wKeysToMonitorDt.Remove(wKey);
                        }
                        if (wKeysToMonitor.Contains(wKey))
                        {
                            wKeysToMonitor.Remove(wKey);
                        }
                        if (wKeysToMonitorWithContainer.ContainsKey(wKey))
                        {
                            wKeysToMonitorWithContainer.Remove(wKey);
                        }
                        if (wKeysStillActive.ContainsKey(wKey))
                        {
                            wKeysStillActive.Remove(wKey);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Renders whatever is on the clipboard. Text that starts like a result object is displayed
        /// as a result. Short text is first tried as an API key against the server. Anything else
        /// is put into the browser as raw HTML.
        /// </summary>
        private static void wPasteJson_Click(object sender, EventArgs e)
        {
            ToolStripButton wb = (ToolStripButton)sender;
            WebBrowser wWebBrowser = (WebBrowser)((object[])wb.Tag)[0];
            ToolStripButton wCopyBtn = (ToolStripButton)((object[])wb.Tag)[1];
            ToolStripButton wShowHideIrrelevant = (ToolStripButton)((object[])wb.Tag)[2];
            // Show-all is hidden up front and comes back only when a server lookup supplies a
            // pre-special-conditions result.
            wShowHideIrrelevant.Enabled = false;
            wShowHideIrrelevant.Visible = false;
            Cursor.Current = Cursors.WaitCursor;

            string wURLText = "";
            try
            {
                string wQ = System.Windows.Forms.Clipboard.GetText();
                if (!wQ.Trim(new char[] { ' ', '\n', '\t', '\r' }).StartsWith("{\"created_at\""))
                {
                    // Text under 20 characters, with no spaces and not blank, is treated as an API
                    // key; for example, "ABC123" is looked up, but "two words" is not.
                    if (wQ.Length < 20 && wQ.IndexOf(' ') == -1 && wQ.Trim().Length > 0)
                    {
                        WCFClient.ServiceReference.EligibilityRequest wd = WCFClient.DataStore.GetEligibilityByAPIKey(wQ);
                        if (wd != null && wd.c_eligibility_response.Count > 0)
                        {
                            if (!wd.c_eligibility_response[0].Israw_resultNull())
                            {
                                // Only the first response of the lookup is used; its URL fills
                                // ~~URL~~ when the page is rendered below.
                                wURLText = wd.c_eligibility_response[0].url_part_a + wd.c_eligibility_response[0].url_part_b;
                                wQ = wd.c_eligibility_response[0].raw_result;
                                if (!wd.c_eligibility_response[0].Isresult_before_special_conditionsNull())
                                {
                                    wShowHideIrrelevant.Visible = true;
                                    wShowHideIrrelevant.Enabled = true;
                                    wShowHideIrrelevant.Text = "Show All";
                                    wShowHideIrrelevant.Tag = new object[] { wWebBrowser, wCopyBtn, wd.c_eligibility_response[0], true };
                                }
                            }
                        }
                    }
                    if (!wQ.Trim(new char[] { ' ', '\n', '\t', '\r' }).StartsWith("{\"created_at\""))
                    {
                        // The tag here is the object array, so the browser is taken from index 0
                        // when the direct cast fails.
                        System.Windows.Forms.WebBrowser wwb = wb.Tag as System.Windows.Forms.WebBrowser;
                        if (wwb == null) wwb = ((object[])wb.Tag)[0] as WebBrowser;
                        wCopyBtn.Tag = wQ;
                        // Non-JSON text becomes the page as HTML and the copy text, and the
                        // template is not used.
                        wwb.DocumentText = wQ;
                        return;
                    }
                }
                wCopyBtn.Tag = wQ;
                string wTmpPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Eligible";
                string wHtml = System.IO.File.ReadAllText(wTmpPath + "\\display.html");
                wHtml = wHtml.Replace("~~LOCAL_PATH~~", wTmpPath);
                wHtml = wHtml.Replace("~~JSON~~", ToScriptString(wQ));
                wHtml = wHtml.Replace("~~Summary~~", "");
                // wURLText stays empty unless a server lookup supplied it, so directly pasted JSON
                // renders without a URL.
                wHtml = wHtml.Replace("~~URL~~", wURLText);
                wWebBrowser.DocumentText = wHtml;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private static void wCopyJson_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                System.Windows.Forms.ToolStripButton wItem = (System.Windows.Forms.ToolStripButton)sender;
                // A tag that is not a string, such as DBNull from a missing raw result, leaves the
                // clipboard unchanged.
                string wText = wItem.Tag as string;
                if (wText != null)
                {
                    Clipboard.SetText(wText);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private static void wPrint_Click(object sender, System.EventArgs e)
        {
            ToolStripButton wb = (ToolStripButton)sender;
            WebBrowser wWebBrowser = (WebBrowser)wb.Tag;
            // Opens the browser's print dialog for the page currently shown on this tab.
            wWebBrowser.ShowPrintDialog();
        }

        /// <summary>
        /// Handles a ToolBar-style toolbar whose Tag holds a Visit response row. Print sends the
        /// page in the sibling control named "html" straight to the printer, with no dialog. Any
        /// other button copies debug text to the clipboard.
        /// </summary>
        private static void tb_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            ToolBar wtb = (ToolBar)sender;
            if (e.Button.Text == "Print")
            {
                ((WebBrowser)wtb.Parent.Controls.Find("html", false)[0]).Print();
                return;
            }
            Visit.c_eligibility_responseRow wResults = wtb.Tag as Visit.c_eligibility_responseRow;
            // The layout is API id, a tab, the URL, a newline, the raw result, a newline and the
            // exception message, with placeholder words for missing parts.
            StringBuilder wSb = new StringBuilder();
            if (wResults.Iseligible_api_idNull())
            {
                wSb.Append("no eligible api id");
            }
            else
            {
                wSb.Append(wResults.eligible_api_id);
            }
            wSb.Append("\t");
            if (wResults.Isurl_part_aNull() || wResults.Isurl_part_bNull())
            {
                wSb.Append("no request url");
            }
            else wSb.Append(wResults.url_part_a + wResults.url_part_b);
            wSb.Append("\n");
            if (wResults.Israw_resultNull()) wSb.Append("No result");
            else wSb.Append(wResults.raw_result);
            wSb.Append("\n");
            if (wResults.Isexception_messageNull()) wSb.Append("");
            else wSb.Append(wResults.exception_message);

            // The message is shown without waiting, and then the text is placed on the clipboard.
            RadMessageBoxHelper.BeginShowMessageBox("Debug information has been copied to your clipboard");
            Clipboard.SetText(wSb.ToString());
        }
    }
}
