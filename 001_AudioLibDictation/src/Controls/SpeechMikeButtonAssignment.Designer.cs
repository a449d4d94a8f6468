namespace AudioLib.Dictation.Controls
{
  partial class SpeechMikeButtonAssignment
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.pnlPedalFunctions = new Telerik.WinControls.UI.RadPanel();
      this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
      this.mRecordDropDownList = new UILib.Controls.RDropDownBox();
      this.mPlayDropDownList = new UILib.Controls.RDropDownBox();
      this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
      this.mInsOvrDropDownList = new UILib.Controls.RDropDownBox();
      this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
      this.mRwdDropDownList = new UILib.Controls.RDropDownBox();
      this.mFwdDropDownList = new UILib.Controls.RDropDownBox();
      this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
      this.mInstrDropDownList = new UILib.Controls.RDropDownBox();
      this.mTriggerDropDownList = new UILib.Controls.RDropDownBox();
      this.mFunction2DropDownList = new UILib.Controls.RDropDownBox();
      this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
      this.mFunction3DropDownList = new UILib.Controls.RDropDownBox();
      this.mFunction4DropDownList = new UILib.Controls.RDropDownBox();
      this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
      this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
      this.mEOLDropDownList = new UILib.Controls.RDropDownBox();
      this.mFunction1DropDownList = new UILib.Controls.RDropDownBox();
      ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).BeginInit();
      this.pnlPedalFunctions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlPedalFunctions
      // 
      this.pnlPedalFunctions.Controls.Add(this.radLabel18);
      this.pnlPedalFunctions.Controls.Add(this.radLabel17);
      this.pnlPedalFunctions.Controls.Add(this.radLabel16);
      this.pnlPedalFunctions.Controls.Add(this.radLabel11);
      this.pnlPedalFunctions.Controls.Add(this.radLabel10);
      this.pnlPedalFunctions.Controls.Add(this.mRecordDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mPlayDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.radLabel12);
      this.pnlPedalFunctions.Controls.Add(this.mInsOvrDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.radLabel8);
      this.pnlPedalFunctions.Controls.Add(this.mRwdDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mFwdDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.radLabel7);
      this.pnlPedalFunctions.Controls.Add(this.radLabel3);
      this.pnlPedalFunctions.Controls.Add(this.mInstrDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mTriggerDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mFunction2DropDownList);
      this.pnlPedalFunctions.Controls.Add(this.radLabel2);
      this.pnlPedalFunctions.Controls.Add(this.mFunction3DropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mFunction4DropDownList);
      this.pnlPedalFunctions.Controls.Add(this.radLabel6);
      this.pnlPedalFunctions.Controls.Add(this.radLabel4);
      this.pnlPedalFunctions.Controls.Add(this.mEOLDropDownList);
      this.pnlPedalFunctions.Controls.Add(this.mFunction1DropDownList);
      this.pnlPedalFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlPedalFunctions.Location = new System.Drawing.Point(0, 0);
      this.pnlPedalFunctions.Name = "pnlPedalFunctions";
      this.pnlPedalFunctions.Padding = new System.Windows.Forms.Padding(5);
      this.pnlPedalFunctions.Size = new System.Drawing.Size(352, 238);
      this.pnlPedalFunctions.TabIndex = 14;
      this.pnlPedalFunctions.Text = "Pedal Functions";
      // 
      // radLabel18
      // 
      this.radLabel18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel18.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel18.Location = new System.Drawing.Point(45, 209);
      this.radLabel18.Name = "radLabel18";
      this.radLabel18.Size = new System.Drawing.Size(95, 17);
      this.radLabel18.TabIndex = 31;
      this.radLabel18.Text = "Insert / Overwrite";
      // 
      // radLabel17
      // 
      this.radLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel17.Location = new System.Drawing.Point(78, 181);
      this.radLabel17.Name = "radLabel17";
      this.radLabel17.Size = new System.Drawing.Size(62, 17);
      this.radLabel17.TabIndex = 30;
      this.radLabel17.Text = "Play/ Stop";
      // 
      // radLabel16
      // 
      this.radLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel16.Location = new System.Drawing.Point(71, 153);
      this.radLabel16.Name = "radLabel16";
      this.radLabel16.Size = new System.Drawing.Size(69, 17);
      this.radLabel16.TabIndex = 29;
      this.radLabel16.Text = "Record / Stop";
      // 
      // radLabel11
      // 
      this.radLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel11.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel11.Location = new System.Drawing.Point(153, 125);
      this.radLabel11.Name = "radLabel11";
      this.radLabel11.Size = new System.Drawing.Size(62, 17);
      this.radLabel11.TabIndex = 28;
      this.radLabel11.Text = "Play/ Pause";
      // 
      // radLabel10
      // 
      this.radLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel10.Location = new System.Drawing.Point(146, 97);
      this.radLabel10.Name = "radLabel10";
      this.radLabel10.Size = new System.Drawing.Size(69, 17);
      this.radLabel10.TabIndex = 27;
      this.radLabel10.Text = "Record / Stop";
      // 
      // mRecordDropDownList
      // 
      this.mRecordDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mRecordDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mRecordDropDownList.EnforceSelectionFromList = true;
      this.mRecordDropDownList.Location = new System.Drawing.Point(221, 95);
      this.mRecordDropDownList.Name = "mRecordDropDownList";
      this.mRecordDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mRecordDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mRecordDropDownList.TabIndex = 17;
      this.mRecordDropDownList.TabStop = false;
      this.mRecordDropDownList.Tag = "DateStamp";
      this.mRecordDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mPlayDropDownList
      // 
      this.mPlayDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mPlayDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mPlayDropDownList.EnforceSelectionFromList = true;
      this.mPlayDropDownList.Location = new System.Drawing.Point(221, 123);
      this.mPlayDropDownList.Name = "mPlayDropDownList";
      this.mPlayDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mPlayDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mPlayDropDownList.TabIndex = 18;
      this.mPlayDropDownList.TabStop = false;
      this.mPlayDropDownList.Tag = "DateStamp";
      this.mPlayDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // radLabel12
      // 
      this.radLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel12.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel12.Location = new System.Drawing.Point(50, 69);
      this.radLabel12.Name = "radLabel12";
      this.radLabel12.Size = new System.Drawing.Size(90, 17);
      this.radLabel12.TabIndex = 25;
      this.radLabel12.Text = "Rewind / Play";
      // 
      // mInsOvrDropDownList
      // 
      this.mInsOvrDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mInsOvrDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mInsOvrDropDownList.EnforceSelectionFromList = true;
      this.mInsOvrDropDownList.Location = new System.Drawing.Point(221, 207);
      this.mInsOvrDropDownList.Name = "mInsOvrDropDownList";
      this.mInsOvrDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mInsOvrDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mInsOvrDropDownList.TabIndex = 21;
      this.mInsOvrDropDownList.TabStop = false;
      this.mInsOvrDropDownList.Tag = "DateStamp";
      this.mInsOvrDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // radLabel8
      // 
      this.radLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel8.Location = new System.Drawing.Point(121, 41);
      this.radLabel8.Name = "radLabel8";
      this.radLabel8.Size = new System.Drawing.Size(94, 17);
      this.radLabel8.TabIndex = 23;
      this.radLabel8.Text = "Fast Fwd / Play";
      // 
      // mRwdDropDownList
      // 
      this.mRwdDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mRwdDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mRwdDropDownList.EnforceSelectionFromList = true;
      this.mRwdDropDownList.Location = new System.Drawing.Point(221, 67);
      this.mRwdDropDownList.Name = "mRwdDropDownList";
      this.mRwdDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mRwdDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mRwdDropDownList.TabIndex = 15;
      this.mRwdDropDownList.TabStop = false;
      this.mRwdDropDownList.Tag = "DateStamp";
      this.mRwdDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mFwdDropDownList
      // 
      this.mFwdDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mFwdDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFwdDropDownList.EnforceSelectionFromList = true;
      this.mFwdDropDownList.Location = new System.Drawing.Point(221, 39);
      this.mFwdDropDownList.Name = "mFwdDropDownList";
      this.mFwdDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mFwdDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mFwdDropDownList.TabIndex = 16;
      this.mFwdDropDownList.TabStop = false;
      this.mFwdDropDownList.Tag = "DateStamp";
      this.mFwdDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // radLabel7
      // 
      this.radLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel7.Location = new System.Drawing.Point(126, 180);
      this.radLabel7.Name = "radLabel7";
      this.radLabel7.Size = new System.Drawing.Size(89, 17);
      this.radLabel7.TabIndex = 20;
      this.radLabel7.Text = "EOL/ Play Stop";
      // 
      // radLabel3
      // 
      this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel3.Location = new System.Drawing.Point(126, 153);
      this.radLabel3.Name = "radLabel3";
      this.radLabel3.Size = new System.Drawing.Size(89, 17);
      this.radLabel3.TabIndex = 18;
      this.radLabel3.Text = "Instr/ Play Stop";
      // 
      // mInstrDropDownList
      // 
      this.mInstrDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mInstrDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mInstrDropDownList.EnforceSelectionFromList = true;
      this.mInstrDropDownList.Location = new System.Drawing.Point(221, 151);
      this.mInstrDropDownList.Name = "mInstrDropDownList";
      this.mInstrDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mInstrDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mInstrDropDownList.TabIndex = 19;
      this.mInstrDropDownList.TabStop = false;
      this.mInstrDropDownList.Tag = "DateStamp";
      this.mInstrDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mTriggerDropDownList
      // 
      this.mTriggerDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mTriggerDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mTriggerDropDownList.EnforceSelectionFromList = true;
      this.mTriggerDropDownList.Location = new System.Drawing.Point(221, 179);
      this.mTriggerDropDownList.Name = "mTriggerDropDownList";
      this.mTriggerDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mTriggerDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mTriggerDropDownList.TabIndex = 20;
      this.mTriggerDropDownList.TabStop = false;
      this.mTriggerDropDownList.Tag = "DateStamp";
      this.mTriggerDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mFunction2DropDownList
      // 
      this.mFunction2DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mFunction2DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction2DropDownList.EnforceSelectionFromList = true;
      this.mFunction2DropDownList.Location = new System.Drawing.Point(121, 39);
      this.mFunction2DropDownList.Name = "mFunction2DropDownList";
      this.mFunction2DropDownList.Size = new System.Drawing.Size(97, 20);
      this.mFunction2DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mFunction2DropDownList.TabIndex = 11;
      this.mFunction2DropDownList.TabStop = false;
      this.mFunction2DropDownList.Tag = "DateStamp";
      this.mFunction2DropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // radLabel2
      // 
      this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel2.Location = new System.Drawing.Point(121, 13);
      this.radLabel2.Name = "radLabel2";
      this.radLabel2.Size = new System.Drawing.Size(92, 17);
      this.radLabel2.TabIndex = 13;
      this.radLabel2.Text = "Function Button";
      // 
      // mFunction3DropDownList
      // 
      this.mFunction3DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mFunction3DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction3DropDownList.EnforceSelectionFromList = true;
      this.mFunction3DropDownList.Location = new System.Drawing.Point(221, 67);
      this.mFunction3DropDownList.Name = "mFunction3DropDownList";
      this.mFunction3DropDownList.Size = new System.Drawing.Size(97, 20);
      this.mFunction3DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mFunction3DropDownList.TabIndex = 15;
      this.mFunction3DropDownList.TabStop = false;
      this.mFunction3DropDownList.Tag = "DateStamp";
      this.mFunction3DropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mFunction4DropDownList
      // 
      this.mFunction4DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mFunction4DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction4DropDownList.EnforceSelectionFromList = true;
      this.mFunction4DropDownList.Location = new System.Drawing.Point(221, 95);
      this.mFunction4DropDownList.Name = "mFunction4DropDownList";
      this.mFunction4DropDownList.Size = new System.Drawing.Size(97, 20);
      this.mFunction4DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mFunction4DropDownList.TabIndex = 16;
      this.mFunction4DropDownList.TabStop = false;
      this.mFunction4DropDownList.Tag = "DateStamp";
      this.mFunction4DropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // radLabel6
      // 
      this.radLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel6.Location = new System.Drawing.Point(104, 13);
      this.radLabel6.Name = "radLabel6";
      this.radLabel6.Size = new System.Drawing.Size(111, 17);
      this.radLabel6.TabIndex = 17;
      this.radLabel6.Text = "Function Key Mode";
      // 
      // radLabel4
      // 
      this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radLabel4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.radLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.radLabel4.Location = new System.Drawing.Point(222, 13);
      this.radLabel4.Name = "radLabel4";
      this.radLabel4.Size = new System.Drawing.Size(94, 17);
      this.radLabel4.TabIndex = 13;
      this.radLabel4.Text = "Function Button";
      // 
      // mEOLDropDownList
      // 
      this.mEOLDropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mEOLDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mEOLDropDownList.EnforceSelectionFromList = true;
      this.mEOLDropDownList.Location = new System.Drawing.Point(221, 40);
      this.mEOLDropDownList.Name = "mEOLDropDownList";
      this.mEOLDropDownList.Size = new System.Drawing.Size(97, 20);
      this.mEOLDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mEOLDropDownList.TabIndex = 11;
      this.mEOLDropDownList.TabStop = false;
      this.mEOLDropDownList.Tag = "DateStamp";
      this.mEOLDropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // mFunction1DropDownList
      // 
      this.mFunction1DropDownList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mFunction1DropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
      this.mFunction1DropDownList.EnforceSelectionFromList = true;
      this.mFunction1DropDownList.Location = new System.Drawing.Point(221, 11);
      this.mFunction1DropDownList.Name = "mFunction1DropDownList";
      this.mFunction1DropDownList.Size = new System.Drawing.Size(97, 20);
      this.mFunction1DropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;
      this.mFunction1DropDownList.TabIndex = 10;
      this.mFunction1DropDownList.TabStop = false;
      this.mFunction1DropDownList.Tag = "DateStamp";
      this.mFunction1DropDownList.SelectedValueChanged += new System.EventHandler(this.mButtonDropDownList_SelectedValueChanged);
      // 
      // SpeechMikeButtonAssignment
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlPedalFunctions);
      this.Name = "SpeechMikeButtonAssignment";
      this.Size = new System.Drawing.Size(352, 238);
      this.Load += new System.EventHandler(this.SpeechMikeButtonAssignment_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pnlPedalFunctions)).EndInit();
      this.pnlPedalFunctions.ResumeLayout(false);
      this.pnlPedalFunctions.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private Telerik.WinControls.UI.RadPanel pnlPedalFunctions;
    private Telerik.WinControls.UI.RadLabel radLabel6;
    private Telerik.WinControls.UI.RadLabel radLabel4;
    private UILib.Controls.RDropDownBox mEOLDropDownList;
    private UILib.Controls.RDropDownBox mFunction1DropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel7;
    private Telerik.WinControls.UI.RadLabel radLabel3;
    private UILib.Controls.RDropDownBox mInstrDropDownList;
    private UILib.Controls.RDropDownBox mTriggerDropDownList;
    private UILib.Controls.RDropDownBox mFunction2DropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel2;
    private UILib.Controls.RDropDownBox mFunction3DropDownList;
    private UILib.Controls.RDropDownBox mFunction4DropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel8;
    private UILib.Controls.RDropDownBox mRwdDropDownList;
    private UILib.Controls.RDropDownBox mFwdDropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel11;
    private Telerik.WinControls.UI.RadLabel radLabel10;
    private UILib.Controls.RDropDownBox mRecordDropDownList;
    private UILib.Controls.RDropDownBox mPlayDropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel12;
    private UILib.Controls.RDropDownBox mInsOvrDropDownList;
    private Telerik.WinControls.UI.RadLabel radLabel18;
    private Telerik.WinControls.UI.RadLabel radLabel17;
    private Telerik.WinControls.UI.RadLabel radLabel16;

  }
}
