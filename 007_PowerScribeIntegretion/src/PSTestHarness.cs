/*
 * Provides a Windows Forms window for exercising the static `PowerScribeInterface`. Its buttons,
 * text boxes and check boxes call that interface's start, login, open, save, sign and other report
 * actions. Each state change the interface raises returns through StateChanged to UpdateButtons,
 * which re-reads the interface's properties and repaints the whole form, so the form keeps no
 * report state of its own. When report rich text exists, it is shown as RTF source, rendered,
 * converted to HTML and walked into an HL7 CDA narrative block inside a fixed ClinicalDocument
 * shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using System.Runtime.Remoting;
using UILib;
using Commissure.PACSConnector;
using System.Xml;
using MarkupConverter;

namespace PowerScribeIntegretion {
    /// <summary>
    /// Designer-built form whose handlers are thin pass-throughs to `PowerScribeInterface`;
    /// UpdateButtons is the single place where interface state is copied onto controls.
    /// </summary>
    public class PSTestHarness : Form {
        /// <summary>
        /// Never assigned by InitializeComponent, so it stays null and the check in Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because UpdateButtons touches every control. The form
        /// subscribes to the static event last, so no state change can arrive before the controls
        /// exist.
        /// </summary>
        public PSTestHarness() {
            InitializeComponent();
            UpdateButtons();
            PowerScribeInterface.StateChanged += PowerScribeInterface_StateChanged;
        }

        /// <summary>
        /// Receives both plain state changes and StringEventArgs messages; both cases refresh the
        /// form, and only the latter also logs a line.
        /// </summary>
        private void PowerScribeInterface_StateChanged(object sender, EventArgs e) {
            //this event can come from a worker thread. 
            if (this.InvokeRequired) {
                // Re-posts this same handler onto the UI thread without blocking the raising
                // thread. On that second pass InvokeRequired is false, so the else branch runs
                // there.
                BeginInvoke(new EventHandler(PowerScribeInterface_StateChanged), sender, e);
            } else {
                UpdateButtons();
                if (e is StringEventArgs) {
                    // Prefixes the local time to the message, then scrolls so the newest entry
                    // stays visible.
                    var consoleMessage = new RadListDataItem(DateTime.Now + " - " + ((StringEventArgs)e).EventString);
                    listConsoleMessages.Items.Add(consoleMessage);
                    listConsoleMessages.ScrollToItem(consoleMessage);
                }
            }
        }

        private void btnStart_Click(object sender, EventArgs e) {
            // The RIS user name and the "require synchronization" flag are read at click time and
            // handed to Start together.
            PowerScribeInterface.Start(txtRisUserName.Text, chkUserSynchronizationRequired.Checked);
        }

        /// <summary>
        /// Rebuilds every control from `PowerScribeInterface` on each call. It is run at
        /// construction, on every state event and on each Positive/Negative toggle, so repeated
        /// calls must leave the same result.
        /// </summary>
        private void UpdateButtons() {
            // Positive mode enables a control only when the interface state permits it. For
            // example, Login is enabled only when started and not logged in, and all report
            // actions need an open report.
            if (radbtnPositive.IsChecked) {
                btnStart.Enabled = !PowerScribeInterface.IsStarted;
                btnTerminate.Enabled = PowerScribeInterface.IsStarted;
                grpReports.Enabled = PowerScribeInterface.IsStarted;
                btnAccesionNumberOpen.Enabled = PowerScribeInterface.IsStarted;
                btnLogin.Enabled = PowerScribeInterface.IsStarted && !PowerScribeInterface.IsLoggedIn;
                btnLogout.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsLoggedIn;
                chkResctrictedSession.Enabled = PowerScribeInterface.IsStarted;
                chkRestrictedWorkflow.Enabled = PowerScribeInterface.IsStarted;
                //reporting buttons
                btnClose.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnDraft.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnCorrect.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnReject.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnPrelim.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnSign.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnNormal.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnSave.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
                btnDiscard.Enabled = PowerScribeInterface.IsStarted && PowerScribeInterface.IsReportOpen;
            } else {
                //negative testing ... forcing invalid situations
                btnStart.Enabled = true;
                btnTerminate.Enabled = true;
                grpReports.Enabled = true;
                btnAccesionNumberOpen.Enabled = true;
                btnLogin.Enabled = true;
                btnLogout.Enabled = true;
                chkResctrictedSession.Enabled = true;
                chkRestrictedWorkflow.Enabled = true;
                //reporting buttons
                btnClose.Enabled = true;
                btnDraft.Enabled = true;
                btnCorrect.Enabled = true;
                btnReject.Enabled = true;
                btnPrelim.Enabled = true;
                btnSign.Enabled = true;
                btnNormal.Enabled = true;
                btnSave.Enabled = true;
                btnDiscard.Enabled = true;
            }
            //adjust for if there's nothing there
            pageViewPlainText.Enabled = !String.IsNullOrEmpty(PowerScribeInterface.RichText);
            pageViewRichText.Enabled = !String.IsNullOrEmpty(PowerScribeInterface.RichText);
            pageViewRichTextSource.Enabled = !String.IsNullOrEmpty(PowerScribeInterface.RichText);

            if (PowerScribeInterface.IsStarted) {
                // Assigning ToggleState raises ToggleStateChanged when the value differs. The
                // check box handlers then write that same value back to the interface, so the two
                // stay in step.
                chkResctrictedSession.ToggleState = PowerScribeInterface.RestrictedSession ? ToggleState.On : ToggleState.Off;
                chkRestrictedWorkflow.ToggleState = PowerScribeInterface.RestrictefWorkflow ? ToggleState.On : ToggleState.Off;
                lblCurrentUser.Text = PowerScribeInterface.UserName;
                statusBarPanel.Text = "Open report accession: " + PowerScribeInterface.AccessionNumbers + " ";
            }

            if (!String.IsNullOrEmpty(PowerScribeInterface.RichText)) {
                // Order matters: the HTML conversion reads the RichTextBox filled by the RTF step,
                // not its argument.
                ConvertAndCreateRTFDocument(PowerScribeInterface.RichText);
                ConvertAndCreateHTMLDocument(PowerScribeInterface.RichText);
            }

            txtPlainText.Text = PowerScribeInterface.PlainText;
            txtRtfSource.Text = PowerScribeInterface.RichText;
            lblStarted.Text = PowerScribeInterface.IsStarted.ToString();
            lblLoggedIn.Text = PowerScribeInterface.IsLoggedIn.ToString();
            lblReportOpened.Text = PowerScribeInterface.IsReportOpen.ToString();
            lblAccessionNumbers.Text = PowerScribeInterface.AccessionNumbers;
            lblRisUser.Text = PowerScribeInterface.RisUserName;
            lblPsUser.Text = PowerScribeInterface.UserName;
            lblUsersSynched.Text = PowerScribeInterface.IsUserSynched.ToString();
            lblRequireSynch.Text = PowerScribeInterface.IsUserSynchRequired.ToString();
            lstOpenedItems.Items.Clear();
            // Cleared and refilled from a snapshot array each time, so the list mirrors the
            // collection without duplicating entries across refreshes.
            lstOpenedItems.Items.AddRange(PowerScribeInterface.mRisOpenedAccessionNumbers.ToArray());
            // Setting this fires txtRisUserName_TextChanged, which writes the same value back to
            // RisUserName.
            txtRisUserName.Text = PowerScribeInterface.RisUserName;
        }

        private void ConvertAndCreateRTFDocument(string aRtfSource) {
            // The RichTextBox parses the RTF. Its Rtf property, read later, is the control's own
            // regenerated RTF.
            txtRichText.Rtf = aRtfSource;
        }

        private void ConvertAndCreateHTMLDocument(string aRtfSource) {
            // Converts the RichTextBox's current RTF, so the HTML reflects what the control parsed
            // rather than the raw source string.
            txtHtmlText.Text = new MarkupConverter.MarkupConverter().ConvertRtfToHtml((txtRichText).Rtf);
            // Builds the CDA document by string concatenation. Only the section's `<text>`
            // narrative comes from the report; the record target and author elements are fixed,
            // empty placeholders.
            txtCdaText.Text = "<ClinicalDocument mm:hasNormals=\"true\" mm:isSplitJobs=\"false\" xmlns=\"urn:hl7-org:v3\" xmlns:mm=\"http://mmodal.com/cdaExtensions\">";
            txtCdaText.Text += "<component>";
            txtCdaText.Text += "<bodyChoice>";
            txtCdaText.Text += "<StructuredBody xmlns=\"urn:hl7-org:v3\">";
            txtCdaText.Text += "<component>";
            txtCdaText.Text += "<section>";
            txtCdaText.Text += "<title/>";
            txtCdaText.Text += "<code code=\"0\" codeSystem=\"2.16.840.1.113883.3.21\" codeSystemName=\"MM-LOINC\" />";
            // Inserts the `<text>` element produced by ConvertToCda between the section code and
            // the closing tags.
            txtCdaText.Text += ConvertToCda(txtHtmlText.Text);
            txtCdaText.Text += "</section>";
            txtCdaText.Text += "</component>";
            txtCdaText.Text += "</StructuredBody>";
            txtCdaText.Text += "</bodyChoice>";
            txtCdaText.Text += "</component>";
            txtCdaText.Text += "<recordTarget><patientRole><patientPatient><name><given/><family/></name><birthTime value=\"\" /></patientPatient><id extension=\"\" /></patientRole></recordTarget>";
            txtCdaText.Text += "<author><assignedAuthor><assignedAuthorChoice><Person><name><given/><family/></name></Person></assignedAuthorChoice></assignedAuthor></author>";
            txtCdaText.Text += "</ClinicalDocument>";
        }

        /// <summary>
        /// Loads the HTML as XML, creates a `&lt;text&gt;` root and recursively copies supported
        /// elements into it, starting with every style flag off. LoadXml throws XmlException if the
        /// HTML is not well-formed XML, and that exception leaves this method. Only the children of
        /// the HTML document's first node are walked. For example, `&lt;DIV&gt;&lt;P&gt;&lt;SPAN
        /// STYLE="font-weight:bold"&gt;Hi&lt;/SPAN&gt;&lt;/P&gt;&lt;/DIV&gt;` yields
        /// `&lt;text&gt;&lt;paragraph&gt;&lt;content
        /// styleCode="bold"&gt;Hi&lt;/content&gt;&lt;/paragraph&gt;&lt;/text&gt;`.
        /// </summary>
        private string ConvertToCda(string aHtmlDocument) {
            XmlDocument wCdaDoc = new XmlDocument();
            XmlDocument wHtmlDoc = new XmlDocument();

            //get the html document
            wHtmlDoc.LoadXml(aHtmlDocument);
            //and process it to the cda document
            wCdaDoc.AppendChild(wCdaDoc.CreateElement("text"));

            bool wIsBold = false;
            bool wIsUnderline = false;
            bool wIsItalic = false;
            wProcessNodes(wHtmlDoc.FirstChild, wCdaDoc.FirstChild, wIsBold, wIsUnderline, wIsItalic);
            return wCdaDoc.InnerXml;
        }

        /// <summary>
        /// Walks each child of wHtmlNode, maps it to a CDA node under wCdaNode, then recurses with
        /// the style flags in effect for that child. Matching on Name and on the "STYLE" attribute
        /// is case-sensitive, so lowercase tags or attributes are not recognised. Any unrecognised
        /// element is dropped together with its whole subtree.
        /// </summary>
        private void wProcessNodes(XmlNode wHtmlNode, XmlNode wCdaNode, bool aIsBold, bool aIsUnderline, bool aIsItalic) {
            foreach (XmlNode wHtmlInnerNode in wHtmlNode) {
                // Copies the inherited flags per child, so one sibling's style cannot leak into
                // the next.
                var wIsBold = aIsBold;
                var wIsUnderline = aIsUnderline;
                var wIsItalic = aIsItalic;
                //set the style
                XmlAttribute wStyleAtt = null;
                if (wHtmlInnerNode.Attributes != null)
                    wStyleAtt = wHtmlInnerNode.Attributes["STYLE"];
                //handle the style if applicable
                if (wStyleAtt != null) {
                    //NOTE: this element could be mixed, so always inherit the previous style if we're getting nothing.
                    wIsBold = aIsBold || wStyleAtt.InnerText.Contains("font-weight:bold");
                    // Flags are OR-ed with the inherited ones, so a nested element can add a style
                    // but never switch one off.
                    wIsUnderline = aIsUnderline || wStyleAtt.InnerText.Contains("text-decoration:underline");
                    wIsItalic = aIsItalic || wStyleAtt.InnerText.Contains("font-style:italic");
                }
                //build the new node
                XmlNode wNewCdaNode = null;

                if (wHtmlInnerNode.Name == "DIV") {
                    wNewCdaNode = wCdaNode.OwnerDocument.CreateElement("text");
                } else if (wHtmlInnerNode.Name == "P") {
                    wNewCdaNode = wCdaNode.OwnerDocument.CreateElement("paragraph");
                } else if (wHtmlInnerNode.Name == "SPAN") {
                    // SPAN creates no CDA node. Its children are appended straight to the current
                    // parent and carry the SPAN's styles.
                    wNewCdaNode = wCdaNode;
                } else if (wHtmlInnerNode.NodeType == XmlNodeType.Text) {
                    // Each text node becomes one `<content>` element holding that text, with
                    // styleCode added only when a style applies.
                    wNewCdaNode = wCdaNode.OwnerDocument.CreateElement("content");
                    XmlAttribute wStyleCode = wCdaNode.OwnerDocument.CreateAttribute("styleCode");
                    String wCodes = "";
                    //NOTE: the order in which the codes is processed IS important - http://www.hl7.org/implement/standards/product_brief.cfm?product_id=7#content
                    if (wIsBold) {
                        wCodes += "bold";
                    }
                    // The leading space is removed by Trim below. For example, underline plus
                    // italic builds " underline italic", which becomes "underline italic"; with no
                    // flags the string is empty and no attribute is added.
                    if (wIsUnderline) {
                        wCodes += " " + "underline";
                    }
                    if (wIsItalic) {
                        wCodes += " " + "italic";
                    }
                    wCodes = wCodes.Trim();
                    if (wCodes.Length > 0) {
                        wStyleCode.Value = wCodes;
                        wNewCdaNode.Attributes.Append(wStyleCode);
                    }
                    wNewCdaNode.InnerText = wHtmlInnerNode.InnerText;
                } else if (wHtmlInnerNode.Name == "OL" || wHtmlInnerNode.Name == "UL") {
                    wNewCdaNode = wCdaNode.OwnerDocument.CreateElement("list");
                    XmlAttribute wStyleListType = wCdaNode.OwnerDocument.CreateAttribute("listType");
                    // OL maps to "ordered"; UL and any other name reaching here map to
                    // "unordered".
                    wStyleListType.Value = (wHtmlInnerNode.Name == "OL") ?
                        "ordered" : "unordered";
                    wNewCdaNode.Attributes.Append(wStyleListType);
                } else if (wHtmlInnerNode.Name == "LI") {
                    wNewCdaNode = wCdaNode.OwnerDocument.CreateElement("item");
                } else {
                    wNewCdaNode = null;
                }
                //then process the node
                if (wNewCdaNode != null) {
                    // Skipped for SPAN, where the new node is the parent itself and would
                    // otherwise be appended to itself.
                    if (wCdaNode != wNewCdaNode) {
                        wCdaNode.AppendChild(wNewCdaNode);
                    }
                    // Recursing into a text node does nothing further, because it has no child
                    // nodes.
                    wProcessNodes(wHtmlInnerNode, wNewCdaNode, wIsBold, wIsUnderline, wIsItalic);
                }
            }
        }

        private void btnTerminate_Click(object sender, EventArgs e) {
            PowerScribeInterface.Terminate();
        }

        private void btnAccesionNumberOpen_Click(object sender, EventArgs e) {
            // An empty accession number does nothing at all.
            if (!String.IsNullOrEmpty(txtAccessionNumber.Text)) {
                // A successful open with no report already open ends here. A failed open, or an
                // already open report, falls through to the handling below.
                if (!PowerScribeInterface.IsReportOpen && PowerScribeInterface.OpenReport(txtPracticeCode.Text, txtAccessionNumber.Text))
                    return;  //if there was not a problem!
                // AccessionNumbers is a string, so Contains is a substring test. For example,
                // "A12" counts as already open when "A123" is. The replace logic runs only for a
                // number not found there and only while the user is synchronized.
                if (!PowerScribeInterface.AccessionNumbers.Contains(txtAccessionNumber.Text) && PowerScribeInterface.IsUserSynched) {
                    //process according to the config
                    if (radbtnAutoSaveExistingOnOpenNew.IsChecked) {
                        // Auto save saves the open report and then opens the new one. The open is
                        // attempted only if the save returns true.
                        if (PowerScribeInterface.SaveReport(true))
                            if (PowerScribeInterface.OpenReport(txtPracticeCode.Text, txtAccessionNumber.Text))
                                return;
                    } else if (radbtnPromptToSaveExistingOnOpenNew.IsChecked) {
                        // Prompt closes the current report with an empty accession and then opens
                        // the new one. The "Abort" radio has no branch here, so with it selected
                        // nothing happens.
                        if (PowerScribeInterface.CloseReport(string.Empty, true))
                            PowerScribeInterface.OpenReport(txtPracticeCode.Text, txtAccessionNumber.Text);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            // Closes using the text box's accession number, which may differ from the report
            // actually open.
            PowerScribeInterface.CloseReport(txtAccessionNumber.Text, true);
        }

        private void txtAccessionNumber_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter in the accession box runs the same path as clicking Open.
            if (e.KeyChar == '\r') {
                btnAccesionNumberOpen.PerformClick();
            }
        }

        private void chkRestrictedWorkflow_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            PowerScribeInterface.RestrictefWorkflow = (args.ToggleState == ToggleState.On ? true : false);
        }

        private void chkResctrictedSession_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            PowerScribeInterface.RestrictedSession = (args.ToggleState == ToggleState.On ? true : false);
        }

        private void btnDraft_Click(object sender, EventArgs e) {
            PowerScribeInterface.DraftReport();
        }

        private void btnPrelim_Click(object sender, EventArgs e) {
            PowerScribeInterface.PrelimReport();
        }

        private void btnSign_Click(object sender, EventArgs e) {
            PowerScribeInterface.SignReport();
        }

        private void btnDiscard_Click(object sender, EventArgs e) {
            PowerScribeInterface.DiscardReport();
        }

        private void btnSave_Click(object sender, EventArgs e) {
            PowerScribeInterface.SaveReport(true);
        }

        private void btnCorrect_Click(object sender, EventArgs e) {
            PowerScribeInterface.CorrectReport();
        }

        private void btnReject_Click(object sender, EventArgs e) {
            PowerScribeInterface.RejectReport();
        }

        private void btnNormal_Click(object sender, EventArgs e) {
            PowerScribeInterface.NormalReport();
        }


        /// <summary>
        /// Wired to both the Positive and Negative radios, so one switch can raise it twice;
        /// UpdateButtons tolerates the repeat.
        /// </summary>
        private void radbtnTestingStrategies_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            UpdateButtons();
        }

        private void btnLogin_Click(object sender, EventArgs e) {
            PowerScribeInterface.Login(txtUserName.Text, txtPassword.Text);
        }

        private void btnLogout_Click(object sender, EventArgs e) {
            PowerScribeInterface.Logout();
        }

        /// <summary>
        /// Shared by the user name and password boxes, so Enter in either one attempts a login.
        /// </summary>
        private void txtLogin_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                btnLogin.PerformClick();
            }
        }

        private void txtRisUserName_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                btnStart.PerformClick();
            }
        }

        private void txtRisUserName_TextChanged(object sender, EventArgs e) {
            // Every keystroke updates RisUserName immediately, not only when Start is pressed.
            PowerScribeInterface.RisUserName = txtRisUserName.Text;
        }

        private void chkUserSynchronizationRequired_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            PowerScribeInterface.IsUserSynchRequired = chkUserSynchronizationRequired.Checked;
        }

        /// <summary>
        /// Bound to the status strip's Clear Console element; it empties only the on-screen log.
        /// </summary>
        private void radButtonElement1_Click(object sender, EventArgs e) {
            listConsoleMessages.Items.Clear();
        }

        protected override void Dispose(bool disposing) {
            // The static event would otherwise keep a reference to this form and keep invoking its
            // handler after disposal.
            PowerScribeInterface.StateChanged -= PowerScribeInterface_StateChanged;
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.radGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.lstOpenedItems = new Telerik.WinControls.UI.RadListControl();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.chkUserSynchronizationRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.btnLogin = new Telerik.WinControls.UI.RadButton();
            this.btnStart = new Telerik.WinControls.UI.RadButton();
            this.chkRestrictedWorkflow = new Telerik.WinControls.UI.RadCheckBox();
            this.lblCurrentUser = new Telerik.WinControls.UI.RadLabel();
            this.chkResctrictedSession = new Telerik.WinControls.UI.RadCheckBox();
            this.btnTerminate = new Telerik.WinControls.UI.RadButton();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txtUserName = new UILib.Controls.TTextbox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.txtPassword = new UILib.Controls.TTextbox();
            this.txtRisUserName = new UILib.Controls.TTextbox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.btnLogout = new Telerik.WinControls.UI.RadButton();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.radbtnNegative = new Telerik.WinControls.UI.RadRadioButton();
            this.radbtnPositive = new Telerik.WinControls.UI.RadRadioButton();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.btnDraft = new Telerik.WinControls.UI.RadButton();
            this.btnDiscard = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnNormal = new Telerik.WinControls.UI.RadButton();
            this.btnSign = new Telerik.WinControls.UI.RadButton();
            this.btnCorrect = new Telerik.WinControls.UI.RadButton();
            this.btnPrelim = new Telerik.WinControls.UI.RadButton();
            this.btnReject = new Telerik.WinControls.UI.RadButton();
            this.grpReports = new Telerik.WinControls.UI.RadGroupBox();
            this.lblLoggedIn = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.radbtnAbortWhenExistingOnOpenNew = new Telerik.WinControls.UI.RadRadioButton();
            this.radbtnAutoSaveExistingOnOpenNew = new Telerik.WinControls.UI.RadRadioButton();
            this.radbtnPromptToSaveExistingOnOpenNew = new Telerik.WinControls.UI.RadRadioButton();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.btnAccesionNumberOpen = new Telerik.WinControls.UI.RadButton();
            this.txtAccessionNumber = new UILib.Controls.TTextbox();
            this.lblRequireSynch = new Telerik.WinControls.UI.RadLabel();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.lblUsersSynched = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.lblPsUser = new Telerik.WinControls.UI.RadLabel();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.lblRisUser = new Telerik.WinControls.UI.RadLabel();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.lblAccessionNumbers = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.lblReportOpened = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.lblStarted = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.radPageView1 = new Telerik.WinControls.UI.RadPageView();
            this.pageViewConsole = new Telerik.WinControls.UI.RadPageViewPage();
            this.listConsoleMessages = new Telerik.WinControls.UI.RadListControl();
            this.pageViewPlainText = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtPlainText = new UILib.Controls.TTextbox();
            this.pageViewRichText = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtRichText = new System.Windows.Forms.RichTextBox();
            this.pageViewRichTextSource = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtRtfSource = new UILib.Controls.TTextbox();
            this.radPageViewHTML = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtHtmlText = new UILib.Controls.TTextbox();
            this.radPageViewCDA = new Telerik.WinControls.UI.RadPageViewPage();
            this.txtCdaText = new UILib.Controls.TTextbox();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.btnClearConsole = new Telerik.WinControls.UI.RadButtonElement();
            this.statusBarPanel = new Telerik.WinControls.UI.RadStatusBarPanelElement();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.txtPracticeCode = new UILib.Controls.TTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
            this.radSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).BeginInit();
            this.splitPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox5)).BeginInit();
            this.radGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstOpenedItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).BeginInit();
            this.radGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserSynchronizationRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRestrictedWorkflow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResctrictedSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTerminate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRisUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnNegative)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnPositive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDraft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDiscard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorrect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrelim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReports)).BeginInit();
            this.grpReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoggedIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox3)).BeginInit();
            this.radGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnAbortWhenExistingOnOpenNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnAutoSaveExistingOnOpenNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnPromptToSaveExistingOnOpenNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccesionNumberOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessionNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRequireSynch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUsersSynched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPsUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRisUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccessionNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportOpened)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStarted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).BeginInit();
            this.splitPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).BeginInit();
            this.radPageView1.SuspendLayout();
            this.pageViewConsole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listConsoleMessages)).BeginInit();
            this.pageViewPlainText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlainText)).BeginInit();
            this.pageViewRichText.SuspendLayout();
            this.pageViewRichTextSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRtfSource)).BeginInit();
            this.radPageViewHTML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHtmlText)).BeginInit();
            this.radPageViewCDA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCdaText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPracticeCode)).BeginInit();
            this.SuspendLayout();
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Controls.Add(this.splitPanel1);
            this.radSplitContainer1.Controls.Add(this.splitPanel2);
            this.radSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // 
            // 
            this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer1.Size = new System.Drawing.Size(719, 608);
            this.radSplitContainer1.TabIndex = 6;
            this.radSplitContainer1.TabStop = false;
            this.radSplitContainer1.Text = "radSplitContainer1";
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.radGroupBox5);
            this.splitPanel1.Controls.Add(this.radLabel6);
            this.splitPanel1.Controls.Add(this.radGroupBox4);
            this.splitPanel1.Controls.Add(this.radGroupBox2);
            this.splitPanel1.Controls.Add(this.radGroupBox1);
            this.splitPanel1.Controls.Add(this.grpReports);
            this.splitPanel1.Location = new System.Drawing.Point(0, 0);
            this.splitPanel1.Name = "splitPanel1";
            // 
            // 
            // 
            this.splitPanel1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel1.Size = new System.Drawing.Size(719, 320);
            this.splitPanel1.SizeInfo.AbsoluteSize = new System.Drawing.Size(200, 320);
            this.splitPanel1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.02727273F);
            this.splitPanel1.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 145);
            this.splitPanel1.TabIndex = 0;
            this.splitPanel1.TabStop = false;
            this.splitPanel1.Text = "splitPanel1";
            // 
            // radGroupBox5
            // 
            this.radGroupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox5.Controls.Add(this.lstOpenedItems);
            this.radGroupBox5.FooterImageIndex = -1;
            this.radGroupBox5.FooterImageKey = "";
            this.radGroupBox5.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Card;
            this.radGroupBox5.HeaderImageIndex = -1;
            this.radGroupBox5.HeaderImageKey = "";
            this.radGroupBox5.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox5.HeaderText = "Opened Item Collection";
            this.radGroupBox5.Location = new System.Drawing.Point(3, 215);
            this.radGroupBox5.Name = "radGroupBox5";
            this.radGroupBox5.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox5.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox5.Size = new System.Drawing.Size(293, 101);
            this.radGroupBox5.TabIndex = 11;
            this.radGroupBox5.Text = "Opened Item Collection";
            // 
            // lstOpenedItems
            // 
            this.lstOpenedItems.CaseSensitiveSort = true;
            this.lstOpenedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstOpenedItems.ItemHeight = 18;
            this.lstOpenedItems.Location = new System.Drawing.Point(2, 18);
            this.lstOpenedItems.Name = "lstOpenedItems";
            this.lstOpenedItems.Size = new System.Drawing.Size(289, 81);
            this.lstOpenedItems.TabIndex = 11;
            this.lstOpenedItems.Text = "radListControl1";
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel6.AutoSize = false;
            this.radLabel6.EnableTheming = false;
            this.radLabel6.Location = new System.Drawing.Point(461, 267);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(253, 47);
            this.radLabel6.TabIndex = 2;
            this.radLabel6.Text = "* Requires both user ids be synchronized between applications";
            this.radLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox4.Controls.Add(this.radLabel15);
            this.radGroupBox4.Controls.Add(this.txtPracticeCode);
            this.radGroupBox4.Controls.Add(this.chkUserSynchronizationRequired);
            this.radGroupBox4.Controls.Add(this.radLabel5);
            this.radGroupBox4.Controls.Add(this.btnLogin);
            this.radGroupBox4.Controls.Add(this.btnStart);
            this.radGroupBox4.Controls.Add(this.chkRestrictedWorkflow);
            this.radGroupBox4.Controls.Add(this.lblCurrentUser);
            this.radGroupBox4.Controls.Add(this.chkResctrictedSession);
            this.radGroupBox4.Controls.Add(this.btnTerminate);
            this.radGroupBox4.Controls.Add(this.radLabel4);
            this.radGroupBox4.Controls.Add(this.txtUserName);
            this.radGroupBox4.Controls.Add(this.radLabel3);
            this.radGroupBox4.Controls.Add(this.txtPassword);
            this.radGroupBox4.Controls.Add(this.txtRisUserName);
            this.radGroupBox4.Controls.Add(this.radLabel2);
            this.radGroupBox4.Controls.Add(this.btnLogout);
            this.radGroupBox4.FooterImageIndex = -1;
            this.radGroupBox4.FooterImageKey = "";
            this.radGroupBox4.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Card;
            this.radGroupBox4.HeaderImageIndex = -1;
            this.radGroupBox4.HeaderImageKey = "";
            this.radGroupBox4.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox4.HeaderText = "Connecting to PowerScribe 360";
            this.radGroupBox4.Location = new System.Drawing.Point(3, 3);
            this.radGroupBox4.Name = "radGroupBox4";
            this.radGroupBox4.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox4.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox4.Size = new System.Drawing.Size(293, 209);
            this.radGroupBox4.TabIndex = 10;
            this.radGroupBox4.Text = "Connecting to PowerScribe 360";
            // 
            // chkUserSynchronizationRequired
            // 
            this.chkUserSynchronizationRequired.Location = new System.Drawing.Point(45, 47);
            this.chkUserSynchronizationRequired.Name = "chkUserSynchronizationRequired";
            this.chkUserSynchronizationRequired.Size = new System.Drawing.Size(164, 18);
            this.chkUserSynchronizationRequired.TabIndex = 10;
            this.chkUserSynchronizationRequired.Text = "Require user synchronization";
            this.chkUserSynchronizationRequired.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkUserSynchronizationRequired.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkUserSynchronizationRequired_ToggleStateChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(5, 21);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(83, 18);
            this.radLabel5.TabIndex = 2;
            this.radLabel5.Text = "RIS User Name:";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(221, 80);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(67, 24);
            this.btnLogin.TabIndex = 9;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(221, 17);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(67, 24);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // chkRestrictedWorkflow
            // 
            this.chkRestrictedWorkflow.Location = new System.Drawing.Point(170, 188);
            this.chkRestrictedWorkflow.Name = "chkRestrictedWorkflow";
            this.chkRestrictedWorkflow.Size = new System.Drawing.Size(118, 18);
            this.chkRestrictedWorkflow.TabIndex = 5;
            this.chkRestrictedWorkflow.Text = "Restricted workflow";
            this.chkRestrictedWorkflow.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkRestrictedWorkflow_ToggleStateChanged);
            // 
            // lblCurrentUser
            // 
            this.lblCurrentUser.AutoSize = false;
            this.lblCurrentUser.Location = new System.Drawing.Point(95, 141);
            this.lblCurrentUser.Name = "lblCurrentUser";
            this.lblCurrentUser.Size = new System.Drawing.Size(114, 18);
            this.lblCurrentUser.TabIndex = 2;
            // 
            // chkResctrictedSession
            // 
            this.chkResctrictedSession.Location = new System.Drawing.Point(170, 164);
            this.chkResctrictedSession.Name = "chkResctrictedSession";
            this.chkResctrictedSession.Size = new System.Drawing.Size(109, 18);
            this.chkResctrictedSession.TabIndex = 5;
            this.chkResctrictedSession.Text = "Restricted session";
            this.chkResctrictedSession.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkResctrictedSession_ToggleStateChanged);
            // 
            // btnTerminate
            // 
            this.btnTerminate.Location = new System.Drawing.Point(221, 45);
            this.btnTerminate.Name = "btnTerminate";
            this.btnTerminate.Size = new System.Drawing.Size(67, 24);
            this.btnTerminate.TabIndex = 3;
            this.btnTerminate.Text = "Terminate";
            this.btnTerminate.Click += new System.EventHandler(this.btnTerminate_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(4, 141);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(70, 18);
            this.radLabel4.TabIndex = 2;
            this.radLabel4.Text = "Current user:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(94, 83);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(115, 20);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLogin_KeyPress);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(4, 110);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(56, 18);
            this.radLabel3.TabIndex = 2;
            this.radLabel3.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(95, 111);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(115, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLogin_KeyPress);
            // 
            // txtRisUserName
            // 
            this.txtRisUserName.Location = new System.Drawing.Point(94, 21);
            this.txtRisUserName.Name = "txtRisUserName";
            this.txtRisUserName.Size = new System.Drawing.Size(115, 20);
            this.txtRisUserName.TabIndex = 0;
            this.txtRisUserName.TextChanged += new System.EventHandler(this.txtRisUserName_TextChanged);
            this.txtRisUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRisUserName_KeyPress);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(4, 83);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(62, 18);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "User name:";
            // 
            // btnLogout
            // 
            this.btnLogout.Location = new System.Drawing.Point(221, 110);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(67, 24);
            this.btnLogout.TabIndex = 9;
            this.btnLogout.Text = "Logout";
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox2.Controls.Add(this.radbtnNegative);
            this.radGroupBox2.Controls.Add(this.radbtnPositive);
            this.radGroupBox2.FooterImageIndex = -1;
            this.radGroupBox2.FooterImageKey = "";
            this.radGroupBox2.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Card;
            this.radGroupBox2.HeaderImageIndex = -1;
            this.radGroupBox2.HeaderImageKey = "";
            this.radGroupBox2.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox2.HeaderText = "Testing Strategies";
            this.radGroupBox2.Location = new System.Drawing.Point(297, 264);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox2.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox2.Size = new System.Drawing.Size(158, 49);
            this.radGroupBox2.TabIndex = 8;
            this.radGroupBox2.Text = "Testing Strategies";
            // 
            // radbtnNegative
            // 
            this.radbtnNegative.Location = new System.Drawing.Point(86, 21);
            this.radbtnNegative.Name = "radbtnNegative";
            this.radbtnNegative.Size = new System.Drawing.Size(67, 18);
            this.radbtnNegative.TabIndex = 0;
            this.radbtnNegative.Text = "Negative";
            this.radbtnNegative.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radbtnTestingStrategies_ToggleStateChanged);
            // 
            // radbtnPositive
            // 
            this.radbtnPositive.Location = new System.Drawing.Point(5, 21);
            this.radbtnPositive.Name = "radbtnPositive";
            this.radbtnPositive.Size = new System.Drawing.Size(67, 18);
            this.radbtnPositive.TabIndex = 0;
            this.radbtnPositive.TabStop = true;
            this.radbtnPositive.Text = "Positive";
            this.radbtnPositive.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radbtnPositive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radbtnTestingStrategies_ToggleStateChanged);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox1.Controls.Add(this.btnDraft);
            this.radGroupBox1.Controls.Add(this.btnDiscard);
            this.radGroupBox1.Controls.Add(this.btnSave);
            this.radGroupBox1.Controls.Add(this.btnNormal);
            this.radGroupBox1.Controls.Add(this.btnSign);
            this.radGroupBox1.Controls.Add(this.btnCorrect);
            this.radGroupBox1.Controls.Add(this.btnPrelim);
            this.radGroupBox1.Controls.Add(this.btnReject);
            this.radGroupBox1.FooterImageIndex = -1;
            this.radGroupBox1.FooterImageKey = "";
            this.radGroupBox1.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Card;
            this.radGroupBox1.HeaderImageIndex = -1;
            this.radGroupBox1.HeaderImageKey = "";
            this.radGroupBox1.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox1.HeaderText = "Report Actions";
            this.radGroupBox1.Location = new System.Drawing.Point(576, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox1.Size = new System.Drawing.Size(138, 259);
            this.radGroupBox1.TabIndex = 7;
            this.radGroupBox1.Text = "Report Actions";
            // 
            // btnDraft
            // 
            this.btnDraft.Enabled = false;
            this.btnDraft.Location = new System.Drawing.Point(5, 21);
            this.btnDraft.Name = "btnDraft";
            this.btnDraft.Size = new System.Drawing.Size(130, 24);
            this.btnDraft.TabIndex = 6;
            this.btnDraft.Text = "Draft";
            this.btnDraft.Click += new System.EventHandler(this.btnDraft_Click);
            // 
            // btnDiscard
            // 
            this.btnDiscard.Location = new System.Drawing.Point(5, 229);
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.Size = new System.Drawing.Size(130, 24);
            this.btnDiscard.TabIndex = 6;
            this.btnDiscard.Text = "Discard";
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(5, 199);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(130, 24);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNormal
            // 
            this.btnNormal.Enabled = false;
            this.btnNormal.Location = new System.Drawing.Point(5, 169);
            this.btnNormal.Name = "btnNormal";
            this.btnNormal.Size = new System.Drawing.Size(130, 24);
            this.btnNormal.TabIndex = 6;
            this.btnNormal.Text = "Normal";
            this.btnNormal.Click += new System.EventHandler(this.btnNormal_Click);
            // 
            // btnSign
            // 
            this.btnSign.Location = new System.Drawing.Point(5, 139);
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(130, 24);
            this.btnSign.TabIndex = 6;
            this.btnSign.Text = "*Sign";
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // btnCorrect
            // 
            this.btnCorrect.Enabled = false;
            this.btnCorrect.Location = new System.Drawing.Point(5, 51);
            this.btnCorrect.Name = "btnCorrect";
            this.btnCorrect.Size = new System.Drawing.Size(130, 24);
            this.btnCorrect.TabIndex = 6;
            this.btnCorrect.Text = "Correct";
            this.btnCorrect.Click += new System.EventHandler(this.btnCorrect_Click);
            // 
            // btnPrelim
            // 
            this.btnPrelim.Location = new System.Drawing.Point(5, 109);
            this.btnPrelim.Name = "btnPrelim";
            this.btnPrelim.Size = new System.Drawing.Size(130, 24);
            this.btnPrelim.TabIndex = 6;
            this.btnPrelim.Text = "*Prelim";
            this.btnPrelim.Click += new System.EventHandler(this.btnPrelim_Click);
            // 
            // btnReject
            // 
            this.btnReject.Enabled = false;
            this.btnReject.Location = new System.Drawing.Point(5, 79);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(130, 24);
            this.btnReject.TabIndex = 6;
            this.btnReject.Text = "Reject";
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // grpReports
            // 
            this.grpReports.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpReports.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReports.Controls.Add(this.lblLoggedIn);
            this.grpReports.Controls.Add(this.radLabel8);
            this.grpReports.Controls.Add(this.radGroupBox3);
            this.grpReports.Controls.Add(this.btnClose);
            this.grpReports.Controls.Add(this.radLabel1);
            this.grpReports.Controls.Add(this.btnAccesionNumberOpen);
            this.grpReports.Controls.Add(this.txtAccessionNumber);
            this.grpReports.Controls.Add(this.lblRequireSynch);
            this.grpReports.Controls.Add(this.radLabel14);
            this.grpReports.Controls.Add(this.lblUsersSynched);
            this.grpReports.Controls.Add(this.radLabel13);
            this.grpReports.Controls.Add(this.lblPsUser);
            this.grpReports.Controls.Add(this.radLabel12);
            this.grpReports.Controls.Add(this.lblRisUser);
            this.grpReports.Controls.Add(this.radLabel11);
            this.grpReports.Controls.Add(this.lblAccessionNumbers);
            this.grpReports.Controls.Add(this.radLabel10);
            this.grpReports.Controls.Add(this.lblReportOpened);
            this.grpReports.Controls.Add(this.radLabel9);
            this.grpReports.Controls.Add(this.lblStarted);
            this.grpReports.Controls.Add(this.radLabel7);
            this.grpReports.FooterImageIndex = -1;
            this.grpReports.FooterImageKey = "";
            this.grpReports.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Card;
            this.grpReports.HeaderImageIndex = -1;
            this.grpReports.HeaderImageKey = "";
            this.grpReports.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.grpReports.HeaderText = "PowerScribe Reports";
            this.grpReports.Location = new System.Drawing.Point(297, 3);
            this.grpReports.Name = "grpReports";
            this.grpReports.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.grpReports.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.grpReports.Size = new System.Drawing.Size(277, 259);
            this.grpReports.TabIndex = 4;
            this.grpReports.Text = "PowerScribe Reports";
            // 
            // lblLoggedIn
            // 
            this.lblLoggedIn.AutoSize = false;
            this.lblLoggedIn.Location = new System.Drawing.Point(111, 131);
            this.lblLoggedIn.Name = "lblLoggedIn";
            this.lblLoggedIn.Size = new System.Drawing.Size(161, 18);
            this.lblLoggedIn.TabIndex = 2;
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(14, 131);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(59, 18);
            this.radLabel8.TabIndex = 2;
            this.radLabel8.Text = "Logged in:";
            // 
            // radGroupBox3
            // 
            this.radGroupBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox3.Controls.Add(this.radbtnAbortWhenExistingOnOpenNew);
            this.radGroupBox3.Controls.Add(this.radbtnAutoSaveExistingOnOpenNew);
            this.radGroupBox3.Controls.Add(this.radbtnPromptToSaveExistingOnOpenNew);
            this.radGroupBox3.FooterImageIndex = -1;
            this.radGroupBox3.FooterImageKey = "";
            this.radGroupBox3.HeaderImageIndex = -1;
            this.radGroupBox3.HeaderImageKey = "";
            this.radGroupBox3.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.radGroupBox3.HeaderText = "When another report is already open";
            this.radGroupBox3.Location = new System.Drawing.Point(14, 68);
            this.radGroupBox3.Name = "radGroupBox3";
            this.radGroupBox3.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox3.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox3.Size = new System.Drawing.Size(259, 45);
            this.radGroupBox3.TabIndex = 10;
            this.radGroupBox3.Text = "When another report is already open";
            // 
            // radbtnAbortWhenExistingOnOpenNew
            // 
            this.radbtnAbortWhenExistingOnOpenNew.Location = new System.Drawing.Point(202, 21);
            this.radbtnAbortWhenExistingOnOpenNew.Name = "radbtnAbortWhenExistingOnOpenNew";
            this.radbtnAbortWhenExistingOnOpenNew.Size = new System.Drawing.Size(52, 18);
            this.radbtnAbortWhenExistingOnOpenNew.TabIndex = 0;
            this.radbtnAbortWhenExistingOnOpenNew.Text = "Abort";
            // 
            // radbtnAutoSaveExistingOnOpenNew
            // 
            this.radbtnAutoSaveExistingOnOpenNew.Location = new System.Drawing.Point(5, 21);
            this.radbtnAutoSaveExistingOnOpenNew.Name = "radbtnAutoSaveExistingOnOpenNew";
            this.radbtnAutoSaveExistingOnOpenNew.Size = new System.Drawing.Size(67, 18);
            this.radbtnAutoSaveExistingOnOpenNew.TabIndex = 0;
            this.radbtnAutoSaveExistingOnOpenNew.TabStop = true;
            this.radbtnAutoSaveExistingOnOpenNew.Text = "Auto save";
            this.radbtnAutoSaveExistingOnOpenNew.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // radbtnPromptToSaveExistingOnOpenNew
            // 
            this.radbtnPromptToSaveExistingOnOpenNew.Location = new System.Drawing.Point(86, 21);
            this.radbtnPromptToSaveExistingOnOpenNew.Name = "radbtnPromptToSaveExistingOnOpenNew";
            this.radbtnPromptToSaveExistingOnOpenNew.Size = new System.Drawing.Size(96, 18);
            this.radbtnPromptToSaveExistingOnOpenNew.TabIndex = 0;
            this.radbtnPromptToSaveExistingOnOpenNew.Text = "Prompt to save";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(205, 42);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 22);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(14, 21);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(100, 18);
            this.radLabel1.TabIndex = 2;
            this.radLabel1.Text = "Accession number:";
            // 
            // btnAccesionNumberOpen
            // 
            this.btnAccesionNumberOpen.Location = new System.Drawing.Point(135, 42);
            this.btnAccesionNumberOpen.Name = "btnAccesionNumberOpen";
            this.btnAccesionNumberOpen.Size = new System.Drawing.Size(64, 22);
            this.btnAccesionNumberOpen.TabIndex = 1;
            this.btnAccesionNumberOpen.Text = "*Open";
            this.btnAccesionNumberOpen.Click += new System.EventHandler(this.btnAccesionNumberOpen_Click);
            // 
            // txtAccessionNumber
            // 
            this.txtAccessionNumber.Location = new System.Drawing.Point(14, 42);
            this.txtAccessionNumber.Name = "txtAccessionNumber";
            this.txtAccessionNumber.Size = new System.Drawing.Size(115, 20);
            this.txtAccessionNumber.TabIndex = 0;
            this.txtAccessionNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccessionNumber_KeyPress);
            // 
            // lblRequireSynch
            // 
            this.lblRequireSynch.AutoSize = false;
            this.lblRequireSynch.Location = new System.Drawing.Point(111, 239);
            this.lblRequireSynch.Name = "lblRequireSynch";
            this.lblRequireSynch.Size = new System.Drawing.Size(161, 18);
            this.lblRequireSynch.TabIndex = 2;
            // 
            // radLabel14
            // 
            this.radLabel14.Location = new System.Drawing.Point(14, 239);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(78, 18);
            this.radLabel14.TabIndex = 2;
            this.radLabel14.Text = "Require synch:";
            // 
            // lblUsersSynched
            // 
            this.lblUsersSynched.AutoSize = false;
            this.lblUsersSynched.Location = new System.Drawing.Point(111, 221);
            this.lblUsersSynched.Name = "lblUsersSynched";
            this.lblUsersSynched.Size = new System.Drawing.Size(161, 18);
            this.lblUsersSynched.TabIndex = 2;
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new System.Drawing.Point(14, 221);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(75, 18);
            this.radLabel13.TabIndex = 2;
            this.radLabel13.Text = "User synched:";
            // 
            // lblPsUser
            // 
            this.lblPsUser.AutoSize = false;
            this.lblPsUser.Location = new System.Drawing.Point(111, 203);
            this.lblPsUser.Name = "lblPsUser";
            this.lblPsUser.Size = new System.Drawing.Size(161, 18);
            this.lblPsUser.TabIndex = 2;
            // 
            // radLabel12
            // 
            this.radLabel12.Location = new System.Drawing.Point(14, 203);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(45, 18);
            this.radLabel12.TabIndex = 2;
            this.radLabel12.Text = "PS user:";
            // 
            // lblRisUser
            // 
            this.lblRisUser.AutoSize = false;
            this.lblRisUser.Location = new System.Drawing.Point(111, 185);
            this.lblRisUser.Name = "lblRisUser";
            this.lblRisUser.Size = new System.Drawing.Size(161, 18);
            this.lblRisUser.TabIndex = 2;
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(14, 185);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(49, 18);
            this.radLabel11.TabIndex = 2;
            this.radLabel11.Text = "RIS user:";
            // 
            // lblAccessionNumbers
            // 
            this.lblAccessionNumbers.AutoSize = false;
            this.lblAccessionNumbers.Location = new System.Drawing.Point(111, 167);
            this.lblAccessionNumbers.Name = "lblAccessionNumbers";
            this.lblAccessionNumbers.Size = new System.Drawing.Size(161, 18);
            this.lblAccessionNumbers.TabIndex = 2;
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(14, 167);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(76, 18);
            this.radLabel10.TabIndex = 2;
            this.radLabel10.Text = "Acc. numbers:";
            // 
            // lblReportOpened
            // 
            this.lblReportOpened.AutoSize = false;
            this.lblReportOpened.Location = new System.Drawing.Point(111, 149);
            this.lblReportOpened.Name = "lblReportOpened";
            this.lblReportOpened.Size = new System.Drawing.Size(161, 18);
            this.lblReportOpened.TabIndex = 2;
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(14, 149);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(84, 18);
            this.radLabel9.TabIndex = 2;
            this.radLabel9.Text = "Report opened:";
            // 
            // lblStarted
            // 
            this.lblStarted.AutoSize = false;
            this.lblStarted.Location = new System.Drawing.Point(111, 113);
            this.lblStarted.Name = "lblStarted";
            this.lblStarted.Size = new System.Drawing.Size(161, 18);
            this.lblStarted.TabIndex = 2;
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(14, 113);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(45, 18);
            this.radLabel7.TabIndex = 2;
            this.radLabel7.Text = "Started:";
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.radPageView1);
            this.splitPanel2.Location = new System.Drawing.Point(0, 323);
            this.splitPanel2.Name = "splitPanel2";
            // 
            // 
            // 
            this.splitPanel2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.splitPanel2.Size = new System.Drawing.Size(719, 285);
            this.splitPanel2.SizeInfo.AbsoluteSize = new System.Drawing.Size(200, 285);
            this.splitPanel2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.02727273F);
            this.splitPanel2.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.splitPanel2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -145);
            this.splitPanel2.TabIndex = 1;
            this.splitPanel2.TabStop = false;
            this.splitPanel2.Text = "splitPanel2";
            // 
            // radPageView1
            // 
            this.radPageView1.Controls.Add(this.pageViewConsole);
            this.radPageView1.Controls.Add(this.pageViewPlainText);
            this.radPageView1.Controls.Add(this.pageViewRichText);
            this.radPageView1.Controls.Add(this.pageViewRichTextSource);
            this.radPageView1.Controls.Add(this.radPageViewHTML);
            this.radPageView1.Controls.Add(this.radPageViewCDA);
            this.radPageView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageView1.Location = new System.Drawing.Point(0, 0);
            this.radPageView1.Name = "radPageView1";
            this.radPageView1.SelectedPage = this.pageViewConsole;
            this.radPageView1.Size = new System.Drawing.Size(719, 285);
            this.radPageView1.TabIndex = 5;
            this.radPageView1.Text = "Console";
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemAlignment = Telerik.WinControls.UI.StripViewItemAlignment.Near;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemFitMode = Telerik.WinControls.UI.StripViewItemFitMode.None;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Left;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemSpacing = 0;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.EqualHeight;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemContentOrientation = Telerik.WinControls.UI.PageViewContentOrientation.Horizontal;
            // 
            // pageViewConsole
            // 
            this.pageViewConsole.Controls.Add(this.listConsoleMessages);
            this.pageViewConsole.Location = new System.Drawing.Point(117, 10);
            this.pageViewConsole.Name = "pageViewConsole";
            this.pageViewConsole.Size = new System.Drawing.Size(591, 264);
            this.pageViewConsole.Text = "Console Messages";
            // 
            // listConsoleMessages
            // 
            this.listConsoleMessages.CaseSensitiveSort = true;
            this.listConsoleMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listConsoleMessages.ItemHeight = 18;
            this.listConsoleMessages.Location = new System.Drawing.Point(0, 0);
            this.listConsoleMessages.Name = "listConsoleMessages";
            this.listConsoleMessages.Size = new System.Drawing.Size(591, 264);
            this.listConsoleMessages.TabIndex = 1;
            this.listConsoleMessages.Tag = "";
            this.listConsoleMessages.Text = "Console messages:";
            // 
            // pageViewPlainText
            // 
            this.pageViewPlainText.Controls.Add(this.txtPlainText);
            this.pageViewPlainText.Location = new System.Drawing.Point(117, 10);
            this.pageViewPlainText.Name = "pageViewPlainText";
            this.pageViewPlainText.Size = new System.Drawing.Size(591, 265);
            this.pageViewPlainText.Text = "Plain Text";
            // 
            // txtPlainText
            // 
            this.txtPlainText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlainText.Location = new System.Drawing.Point(0, 0);
            this.txtPlainText.Multiline = true;
            this.txtPlainText.Name = "txtPlainText";
            // 
            // 
            // 
            this.txtPlainText.RootElement.StretchVertically = true;
            this.txtPlainText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPlainText.Size = new System.Drawing.Size(591, 265);
            this.txtPlainText.TabIndex = 0;
            // 
            // pageViewRichText
            // 
            this.pageViewRichText.Controls.Add(this.txtRichText);
            this.pageViewRichText.Location = new System.Drawing.Point(117, 10);
            this.pageViewRichText.Name = "pageViewRichText";
            this.pageViewRichText.Size = new System.Drawing.Size(591, 265);
            this.pageViewRichText.Text = "Rich Text";
            // 
            // txtRichText
            // 
            this.txtRichText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRichText.Location = new System.Drawing.Point(0, 0);
            this.txtRichText.Name = "txtRichText";
            this.txtRichText.Size = new System.Drawing.Size(591, 265);
            this.txtRichText.TabIndex = 0;
            this.txtRichText.Text = "";
            // 
            // pageViewRichTextSource
            // 
            this.pageViewRichTextSource.Controls.Add(this.txtRtfSource);
            this.pageViewRichTextSource.Location = new System.Drawing.Point(117, 10);
            this.pageViewRichTextSource.Name = "pageViewRichTextSource";
            this.pageViewRichTextSource.Size = new System.Drawing.Size(591, 265);
            this.pageViewRichTextSource.Text = "Rich Text Source";
            // 
            // txtRtfSource
            // 
            this.txtRtfSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRtfSource.Location = new System.Drawing.Point(0, 0);
            this.txtRtfSource.Multiline = true;
            this.txtRtfSource.Name = "txtRtfSource";
            // 
            // 
            // 
            this.txtRtfSource.RootElement.StretchVertically = true;
            this.txtRtfSource.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRtfSource.Size = new System.Drawing.Size(591, 265);
            this.txtRtfSource.TabIndex = 0;
            // 
            // radPageViewHTML
            // 
            this.radPageViewHTML.Controls.Add(this.txtHtmlText);
            this.radPageViewHTML.Location = new System.Drawing.Point(117, 10);
            this.radPageViewHTML.Name = "radPageViewHTML";
            this.radPageViewHTML.Size = new System.Drawing.Size(591, 265);
            this.radPageViewHTML.Text = "HTML";
            // 
            // txtHtmlText
            // 
            this.txtHtmlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHtmlText.Location = new System.Drawing.Point(0, 0);
            this.txtHtmlText.Multiline = true;
            this.txtHtmlText.Name = "txtHtmlText";
            // 
            // 
            // 
            this.txtHtmlText.RootElement.StretchVertically = true;
            this.txtHtmlText.Size = new System.Drawing.Size(591, 265);
            this.txtHtmlText.TabIndex = 0;
            // 
            // radPageViewCDA
            // 
            this.radPageViewCDA.Controls.Add(this.txtCdaText);
            this.radPageViewCDA.Location = new System.Drawing.Point(117, 10);
            this.radPageViewCDA.Name = "radPageViewCDA";
            this.radPageViewCDA.Size = new System.Drawing.Size(591, 265);
            this.radPageViewCDA.Text = "CDA";
            // 
            // txtCdaText
            // 
            this.txtCdaText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCdaText.Location = new System.Drawing.Point(0, 0);
            this.txtCdaText.Multiline = true;
            this.txtCdaText.Name = "txtCdaText";
            // 
            // 
            // 
            this.txtCdaText.RootElement.StretchVertically = true;
            this.txtCdaText.Size = new System.Drawing.Size(591, 265);
            this.txtCdaText.TabIndex = 0;
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.AutoSize = true;
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.btnClearConsole,
            this.statusBarPanel});
            this.radStatusStrip1.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Stack;
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 608);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(719, 24);
            this.radStatusStrip1.TabIndex = 5;
            this.radStatusStrip1.Text = "radStatusStrip1";
            // 
            // btnClearConsole
            // 
            this.btnClearConsole.AccessibleDescription = "Clear Console";
            this.btnClearConsole.AccessibleName = "Clear Console";
            this.btnClearConsole.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.btnClearConsole.Name = "btnClearConsole";
            this.radStatusStrip1.SetSpring(this.btnClearConsole, false);
            this.btnClearConsole.Text = "Clear Console";
            this.btnClearConsole.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.btnClearConsole.Click += new System.EventHandler(this.radButtonElement1_Click);
            // 
            // statusBarPanel
            // 
            this.statusBarPanel.AccessibleDescription = "Open accession:";
            this.statusBarPanel.AccessibleName = "Open accession:";
            this.statusBarPanel.Name = "statusBarPanel";
            this.radStatusStrip1.SetSpring(this.statusBarPanel, false);
            this.statusBarPanel.Text = "Open accession:";
            this.statusBarPanel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radLabel15
            // 
            this.radLabel15.Location = new System.Drawing.Point(5, 164);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(77, 18);
            this.radLabel15.TabIndex = 12;
            this.radLabel15.Text = "Practice Code:";
            // 
            // txtPracticeCode
            // 
            this.txtPracticeCode.Location = new System.Drawing.Point(98, 164);
            this.txtPracticeCode.Name = "txtPracticeCode";
            this.txtPracticeCode.Size = new System.Drawing.Size(50, 20);
            this.txtPracticeCode.TabIndex = 11;
            // 
            // PSTestHarness
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 632);
            this.Controls.Add(this.radSplitContainer1);
            this.Controls.Add(this.radStatusStrip1);
            this.Name = "PSTestHarness";
            this.Text = "PowerScribe Test Harness";
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
            this.radSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel1)).EndInit();
            this.splitPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox5)).EndInit();
            this.radGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstOpenedItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).EndInit();
            this.radGroupBox4.ResumeLayout(false);
            this.radGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserSynchronizationRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRestrictedWorkflow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkResctrictedSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTerminate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRisUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radbtnNegative)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnPositive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDraft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDiscard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCorrect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrelim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReports)).EndInit();
            this.grpReports.ResumeLayout(false);
            this.grpReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoggedIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox3)).EndInit();
            this.radGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radbtnAbortWhenExistingOnOpenNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnAutoSaveExistingOnOpenNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radbtnPromptToSaveExistingOnOpenNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccesionNumberOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessionNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRequireSynch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUsersSynched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPsUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRisUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccessionNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReportOpened)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStarted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitPanel2)).EndInit();
            this.splitPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).EndInit();
            this.radPageView1.ResumeLayout(false);
            this.pageViewConsole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listConsoleMessages)).EndInit();
            this.pageViewPlainText.ResumeLayout(false);
            this.pageViewPlainText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlainText)).EndInit();
            this.pageViewRichText.ResumeLayout(false);
            this.pageViewRichTextSource.ResumeLayout(false);
            this.pageViewRichTextSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRtfSource)).EndInit();
            this.radPageViewHTML.ResumeLayout(false);
            this.radPageViewHTML.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHtmlText)).EndInit();
            this.radPageViewCDA.ResumeLayout(false);
            this.radPageViewCDA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCdaText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPracticeCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadSplitContainer radSplitContainer1;
        private SplitPanel splitPanel1;
        private SplitPanel splitPanel2;
        private RadGroupBox grpReports;
        private RadLabel radLabel1;
        private RadButton btnAccesionNumberOpen;
        private UILib.Controls.TTextbox txtAccessionNumber;
        private RadButton btnClose;
        private RadPageView radPageView1;
        private RadPageViewPage pageViewConsole;
        private RadListControl listConsoleMessages;
        private RadPageViewPage pageViewPlainText;
        private RadPageViewPage pageViewRichText;
        private RadPageViewPage pageViewRichTextSource;
        private UILib.Controls.TTextbox txtPlainText;
        private UILib.Controls.TTextbox txtRtfSource;
        private RadStatusStrip radStatusStrip1;
        private RadStatusBarPanelElement statusBarPanel;
        private RadButton btnTerminate;
        private RadButton btnStart;
        private RadCheckBox chkRestrictedWorkflow;
        private RadCheckBox chkResctrictedSession;
        private RadGroupBox radGroupBox1;
        private RadButton btnDraft;
        private RadButton btnDiscard;
        private RadButton btnNormal;
        private RadButton btnSign;
        private RadButton btnCorrect;
        private RadButton btnPrelim;
        private RadButton btnReject;
        private RadButton btnSave;
        private RadGroupBox radGroupBox2;
        private RadRadioButton radbtnNegative;
        private RadRadioButton radbtnPositive;
        private RadButton btnLogin;
        private RadLabel lblCurrentUser;
        private RadLabel radLabel4;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadButton btnLogout;
        private UILib.Controls.TTextbox txtPassword;
        private UILib.Controls.TTextbox txtUserName;
        private RadGroupBox radGroupBox3;
        private RadRadioButton radbtnAbortWhenExistingOnOpenNew;
        private RadRadioButton radbtnAutoSaveExistingOnOpenNew;
        private RadRadioButton radbtnPromptToSaveExistingOnOpenNew;
        private RadLabel radLabel5;
        private UILib.Controls.TTextbox txtRisUserName;
        private RadLabel radLabel6;
        private RadGroupBox radGroupBox4;
        private RadCheckBox chkUserSynchronizationRequired;
        private RadButtonElement btnClearConsole;
        private RadLabel radLabel7;
        private RadLabel radLabel8;
        private RadLabel radLabel13;
        private RadLabel radLabel12;
        private RadLabel radLabel11;
        private RadLabel radLabel10;
        private RadLabel radLabel9;
        private RadLabel radLabel14;
        private RadLabel lblLoggedIn;
        private RadLabel lblRequireSynch;
        private RadLabel lblUsersSynched;
        private RadLabel lblPsUser;
        private RadLabel lblRisUser;
        private RadLabel lblAccessionNumbers;
        private RadLabel lblReportOpened;
        private RadLabel lblStarted;
        private RadPageViewPage radPageViewHTML;
        private RadPageViewPage radPageViewCDA;
        private UILib.Controls.TTextbox txtHtmlText;
        /// <summary>
        /// A plain RichTextBox rather than a themed text box, because its Rtf property performs the
        /// RTF parsing and regeneration used for the HTML conversion.
        /// </summary>
        private System.Windows.Forms.RichTextBox txtRichText;
        private UILib.Controls.TTextbox txtCdaText;
        private RadGroupBox radGroupBox5;
        /// <summary>
        /// Holds a copy of the interface's opened accession numbers, refilled on every
        /// UpdateButtons call.
        /// </summary>
        private RadListControl lstOpenedItems;
        private RadLabel radLabel15;
        private UILib.Controls.TTextbox txtPracticeCode;
    }
}
