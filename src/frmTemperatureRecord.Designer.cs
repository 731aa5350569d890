namespace resize
{
    partial class frmTemperatureRecord
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemperatureRecord));
            this.tsrShortCut = new System.Windows.Forms.ToolStrip();
            this.tsrbtnConnection = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnStop = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDownload = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnExport = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnFileList = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnDataList = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnThreshold = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnConfiguration = new System.Windows.Forms.ToolStripButton();
            this.tsrbtnSwitch = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.ssrInformation = new System.Windows.Forms.StatusStrip();
            this.tsrlblCurrentStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblStatistic = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrprgTransmission = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblTotalSheet = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsrlblCurrentSheet = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.spcDataAndGraph = new System.Windows.Forms.SplitContainer();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.btnConfiguration = new System.Windows.Forms.Button();
            this.grpParameter = new System.Windows.Forms.GroupBox();
            this.lblIntervalUnit = new System.Windows.Forms.Label();
            this.lblLowUnit = new System.Windows.Forms.Label();
            this.lblHighUnit = new System.Windows.Forms.Label();
            this.dtConfiguration = new System.Windows.Forms.DateTimePicker();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblLowTemperature = new System.Windows.Forms.Label();
            this.lblHighTemperature = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.txtLowAlarm = new System.Windows.Forms.TextBox();
            this.txtHighAlarm = new System.Windows.Forms.TextBox();
            this.cmbTemperature = new System.Windows.Forms.ComboBox();
            this.lblTemperatureUnit = new System.Windows.Forms.Label();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.grpOperation = new System.Windows.Forms.GroupBox();
            this.btnSearchTable = new System.Windows.Forms.Button();
            this.btnListTable = new System.Windows.Forms.Button();
            this.dtpSearch = new System.Windows.Forms.DateTimePicker();
            this.grpResult = new System.Windows.Forms.GroupBox();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.dgvRecordGroup = new System.Windows.Forms.DataGridView();
            this.tvwFileList = new System.Windows.Forms.TreeView();
            this.imgTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.tsrPanel1 = new System.Windows.Forms.ToolStrip();
            this.tsrbtnPanel1Close = new System.Windows.Forms.ToolStripButton();
            this.tsrlblPanel1Caption = new System.Windows.Forms.ToolStripLabel();
            this.picBackground = new System.Windows.Forms.PictureBox();
            this.zgcRecordCurve = new ZedGraph.ZedGraphControl();
            this.usbHidDevice = new UsbLibrary.UsbHidPort(this.components);
            this.cmsShortCut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrShortCut.SuspendLayout();
            this.ssrInformation.SuspendLayout();
            this.spcDataAndGraph.Panel1.SuspendLayout();
            this.spcDataAndGraph.Panel2.SuspendLayout();
            this.spcDataAndGraph.SuspendLayout();
            this.pnlConfiguration.SuspendLayout();
            this.grpParameter.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            this.grpOperation.SuspendLayout();
            this.grpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordGroup)).BeginInit();
            this.tsrPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).BeginInit();
            this.cmsShortCut.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsrShortCut
            // 
            this.tsrShortCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrbtnConnection,
            this.tsrbtnStop,
            this.tsrbtnOpen,
            this.tsrbtnSave,
            this.tsrbtnDownload,
            this.tsrbtnExport,
            this.tsrbtnDelete,
            this.tsrbtnFileList,
            this.tsrbtnDataList,
            this.tsrbtnThreshold,
            this.tsrbtnSearch,
            this.tsrbtnConfiguration,
            this.tsrbtnSwitch,
            this.toolStripLabel2});
            this.tsrShortCut.Location = new System.Drawing.Point(0, 0);
            this.tsrShortCut.Name = "tsrShortCut";
            this.tsrShortCut.Size = new System.Drawing.Size(734, 51);
            this.tsrShortCut.Stretch = true;
            this.tsrShortCut.TabIndex = 6;
            this.tsrShortCut.Text = "toolStrip1";
            // 
            // tsrbtnConnection
            // 
            this.tsrbtnConnection.AutoSize = false;
            this.tsrbtnConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnConnection.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnConnection.Image")));
            this.tsrbtnConnection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnConnection.Name = "tsrbtnConnection";
            this.tsrbtnConnection.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnConnection.Text = "Start";
            this.tsrbtnConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnConnection.Click += new System.EventHandler(this.tsrbtnConnection_Click);
            // 
            // tsrbtnStop
            // 
            this.tsrbtnStop.AutoSize = false;
            this.tsrbtnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnStop.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnStop.Image")));
            this.tsrbtnStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnStop.Name = "tsrbtnStop";
            this.tsrbtnStop.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnStop.Text = "Close";
            this.tsrbtnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnStop.Click += new System.EventHandler(this.tsrbtnStop_Click);
            // 
            // tsrbtnOpen
            // 
            this.tsrbtnOpen.AutoSize = false;
            this.tsrbtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnOpen.Image")));
            this.tsrbtnOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnOpen.Name = "tsrbtnOpen";
            this.tsrbtnOpen.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnOpen.Text = "Open";
            this.tsrbtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnOpen.Click += new System.EventHandler(this.tsrbtnOpen_Click);
            // 
            // tsrbtnSave
            // 
            this.tsrbtnSave.AutoSize = false;
            this.tsrbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnSave.Image")));
            this.tsrbtnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnSave.Name = "tsrbtnSave";
            this.tsrbtnSave.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnSave.Text = "Save";
            this.tsrbtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnSave.Click += new System.EventHandler(this.tsrbtnSave_Click);
            // 
            // tsrbtnDownload
            // 
            this.tsrbtnDownload.AutoSize = false;
            this.tsrbtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDownload.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnDownload.Image")));
            this.tsrbtnDownload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnDownload.Name = "tsrbtnDownload";
            this.tsrbtnDownload.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnDownload.Text = "Download";
            this.tsrbtnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnDownload.Click += new System.EventHandler(this.tsrbtnDownload_Click);
            // 
            // tsrbtnExport
            // 
            this.tsrbtnExport.AutoSize = false;
            this.tsrbtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnExport.Image")));
            this.tsrbtnExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnExport.Name = "tsrbtnExport";
            this.tsrbtnExport.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnExport.Text = "Export";
            this.tsrbtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnExport.Click += new System.EventHandler(this.tsrbtnExport_Click);
            // 
            // tsrbtnDelete
            // 
            this.tsrbtnDelete.AutoSize = false;
            this.tsrbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnDelete.Image")));
            this.tsrbtnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnDelete.Name = "tsrbtnDelete";
            this.tsrbtnDelete.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnDelete.Text = "Delete";
            this.tsrbtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnDelete.Click += new System.EventHandler(this.tsrbtnDelete_Click);
            // 
            // tsrbtnFileList
            // 
            this.tsrbtnFileList.AutoSize = false;
            this.tsrbtnFileList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnFileList.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnFileList.Image")));
            this.tsrbtnFileList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnFileList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnFileList.Name = "tsrbtnFileList";
            this.tsrbtnFileList.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnFileList.Text = "Files List";
            this.tsrbtnFileList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnFileList.Click += new System.EventHandler(this.tsrbtnFileList_Click);
            // 
            // tsrbtnDataList
            // 
            this.tsrbtnDataList.AutoSize = false;
            this.tsrbtnDataList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnDataList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsrbtnDataList.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnDataList.Image")));
            this.tsrbtnDataList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnDataList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnDataList.Name = "tsrbtnDataList";
            this.tsrbtnDataList.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnDataList.Text = "Data List";
            this.tsrbtnDataList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnDataList.Click += new System.EventHandler(this.tsrbtnDataList_Click);
            // 
            // tsrbtnThreshold
            // 
            this.tsrbtnThreshold.AutoSize = false;
            this.tsrbtnThreshold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnThreshold.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnThreshold.Image")));
            this.tsrbtnThreshold.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnThreshold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnThreshold.Name = "tsrbtnThreshold";
            this.tsrbtnThreshold.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnThreshold.Text = "Show Threshold Line";
            this.tsrbtnThreshold.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnThreshold.Click += new System.EventHandler(this.tsrbtnThreshold_Click);
            // 
            // tsrbtnSearch
            // 
            this.tsrbtnSearch.AutoSize = false;
            this.tsrbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnSearch.Image")));
            this.tsrbtnSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnSearch.Name = "tsrbtnSearch";
            this.tsrbtnSearch.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnSearch.Text = "Search";
            this.tsrbtnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnSearch.Click += new System.EventHandler(this.tsrbtnSearch_Click);
            // 
            // tsrbtnConfiguration
            // 
            this.tsrbtnConfiguration.AutoSize = false;
            this.tsrbtnConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnConfiguration.Image")));
            this.tsrbtnConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnConfiguration.Name = "tsrbtnConfiguration";
            this.tsrbtnConfiguration.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnConfiguration.Text = "Configure";
            this.tsrbtnConfiguration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnConfiguration.Click += new System.EventHandler(this.tsrbtnConfiguration_Click);
            // 
            // tsrbtnSwitch
            // 
            this.tsrbtnSwitch.AutoSize = false;
            this.tsrbtnSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnSwitch.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnSwitch.Image")));
            this.tsrbtnSwitch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsrbtnSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnSwitch.Name = "tsrbtnSwitch";
            this.tsrbtnSwitch.Size = new System.Drawing.Size(48, 48);
            this.tsrbtnSwitch.Text = "NextGroup";
            this.tsrbtnSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsrbtnSwitch.Click += new System.EventHandler(this.tsrbtnSwitch_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(0, 48);
            // 
            // ssrInformation
            // 
            this.ssrInformation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrlblCurrentStatus,
            this.toolStripStatusLabel1,
            this.tsrlblStatistic,
            this.toolStripStatusLabel2,
            this.tsrprgTransmission,
            this.toolStripStatusLabel4,
            this.tsrlblTotalSheet,
            this.toolStripStatusLabel6,
            this.toolStripStatusLabel3,
            this.tsrlblCurrentSheet,
            this.toolStripStatusLabel5});
            this.ssrInformation.Location = new System.Drawing.Point(0, 475);
            this.ssrInformation.Name = "ssrInformation";
            this.ssrInformation.Size = new System.Drawing.Size(734, 23);
            this.ssrInformation.TabIndex = 7;
            this.ssrInformation.Text = "statusStrip1";
            // 
            // tsrlblCurrentStatus
            // 
            this.tsrlblCurrentStatus.Name = "tsrlblCurrentStatus";
            this.tsrlblCurrentStatus.Size = new System.Drawing.Size(109, 18);
            this.tsrlblCurrentStatus.Text = "No device detected";
            this.tsrlblCurrentStatus.Click += new System.EventHandler(this.tsrlblCurrentStatus_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(4, 18);
            // 
            // tsrlblStatistic
            // 
            this.tsrlblStatistic.Name = "tsrlblStatistic";
            this.tsrlblStatistic.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(268, 18);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tsrprgTransmission
            // 
            this.tsrprgTransmission.Name = "tsrprgTransmission";
            this.tsrprgTransmission.Size = new System.Drawing.Size(100, 17);
            this.tsrprgTransmission.VisibleChanged += new System.EventHandler(this.tsrprgTransmission_VisibleChanged);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(4, 18);
            // 
            // tsrlblTotalSheet
            // 
            this.tsrlblTotalSheet.Name = "tsrlblTotalSheet";
            this.tsrlblTotalSheet.Size = new System.Drawing.Size(78, 18);
            this.tsrlblTotalSheet.Text = "Total Groups:";
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.ForeColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            this.toolStripStatusLabel6.Size = new System.Drawing.Size(32, 18);
            this.toolStripStatusLabel6.Text = "label";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(4, 18);
            // 
            // tsrlblCurrentSheet
            // 
            this.tsrlblCurrentSheet.Name = "tsrlblCurrentSheet";
            this.tsrlblCurrentSheet.Size = new System.Drawing.Size(86, 18);
            this.tsrlblCurrentSheet.Text = "Current Group:";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.ForeColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(32, 18);
            this.toolStripStatusLabel5.Text = "label";
            // 
            // spcDataAndGraph
            // 
            this.spcDataAndGraph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.spcDataAndGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcDataAndGraph.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcDataAndGraph.Location = new System.Drawing.Point(0, 51);
            this.spcDataAndGraph.Name = "spcDataAndGraph";
            // 
            // spcDataAndGraph.Panel1
            // 
            this.spcDataAndGraph.Panel1.Controls.Add(this.pnlConfiguration);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tlpSearch);
            this.spcDataAndGraph.Panel1.Controls.Add(this.dgvRecordGroup);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tvwFileList);
            this.spcDataAndGraph.Panel1.Controls.Add(this.tsrPanel1);
            // 
            // spcDataAndGraph.Panel2
            // 
            this.spcDataAndGraph.Panel2.Controls.Add(this.picBackground);
            this.spcDataAndGraph.Panel2.Controls.Add(this.zgcRecordCurve);
            this.spcDataAndGraph.Size = new System.Drawing.Size(734, 424);
            this.spcDataAndGraph.SplitterDistance = 289;
            this.spcDataAndGraph.SplitterWidth = 2;
            this.spcDataAndGraph.TabIndex = 8;
            // 
            // pnlConfiguration
            // 
            this.pnlConfiguration.Controls.Add(this.btnConfiguration);
            this.pnlConfiguration.Controls.Add(this.grpParameter);
            this.pnlConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfiguration.Location = new System.Drawing.Point(0, 25);
            this.pnlConfiguration.Name = "pnlConfiguration";
            this.pnlConfiguration.Size = new System.Drawing.Size(285, 395);
            this.pnlConfiguration.TabIndex = 11;
            // 
            // btnConfiguration
            // 
            this.btnConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfiguration.Location = new System.Drawing.Point(169, 292);
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.Size = new System.Drawing.Size(75, 25);
            this.btnConfiguration.TabIndex = 44;
            this.btnConfiguration.Text = "Setting";
            this.btnConfiguration.UseVisualStyleBackColor = true;
            this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
            // 
            // grpParameter
            // 
            this.grpParameter.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpParameter.Controls.Add(this.lblIntervalUnit);
            this.grpParameter.Controls.Add(this.lblLowUnit);
            this.grpParameter.Controls.Add(this.lblHighUnit);
            this.grpParameter.Controls.Add(this.dtConfiguration);
            this.grpParameter.Controls.Add(this.lblInterval);
            this.grpParameter.Controls.Add(this.lblLowTemperature);
            this.grpParameter.Controls.Add(this.lblHighTemperature);
            this.grpParameter.Controls.Add(this.txtInterval);
            this.grpParameter.Controls.Add(this.txtLowAlarm);
            this.grpParameter.Controls.Add(this.txtHighAlarm);
            this.grpParameter.Controls.Add(this.cmbTemperature);
            this.grpParameter.Controls.Add(this.lblTemperatureUnit);
            this.grpParameter.Location = new System.Drawing.Point(25, 16);
            this.grpParameter.Name = "grpParameter";
            this.grpParameter.Size = new System.Drawing.Size(235, 254);
            this.grpParameter.TabIndex = 43;
            this.grpParameter.TabStop = false;
            this.grpParameter.Text = "Parameters";
            // 
            // lblIntervalUnit
            // 
            this.lblIntervalUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIntervalUnit.AutoSize = true;
            this.lblIntervalUnit.Location = new System.Drawing.Point(208, 159);
            this.lblIntervalUnit.Name = "lblIntervalUnit";
            this.lblIntervalUnit.Size = new System.Drawing.Size(12, 13);
            this.lblIntervalUnit.TabIndex = 51;
            this.lblIntervalUnit.Text = "s";
            // 
            // lblLowUnit
            // 
            this.lblLowUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblLowUnit.AutoSize = true;
            this.lblLowUnit.Location = new System.Drawing.Point(206, 118);
            this.lblLowUnit.Name = "lblLowUnit";
            this.lblLowUnit.Size = new System.Drawing.Size(19, 13);
            this.lblLowUnit.TabIndex = 52;
            this.lblLowUnit.Text = "℃";
            // 
            // lblHighUnit
            // 
            this.lblHighUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHighUnit.AutoSize = true;
            this.lblHighUnit.Location = new System.Drawing.Point(206, 77);
            this.lblHighUnit.Name = "lblHighUnit";
            this.lblHighUnit.Size = new System.Drawing.Size(19, 13);
            this.lblHighUnit.TabIndex = 53;
            this.lblHighUnit.Text = "℃";
            // 
            // dtConfiguration
            // 
            this.dtConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dtConfiguration.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtConfiguration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtConfiguration.Location = new System.Drawing.Point(40, 195);
            this.dtConfiguration.Name = "dtConfiguration";
            this.dtConfiguration.Size = new System.Drawing.Size(155, 20);
            this.dtConfiguration.TabIndex = 50;
            // 
            // lblInterval
            // 
            this.lblInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(9, 159);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(80, 13);
            this.lblInterval.TabIndex = 48;
            this.lblInterval.Text = "Record Interval";
            // 
            // lblLowTemperature
            // 
            this.lblLowTemperature.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblLowTemperature.AutoSize = true;
            this.lblLowTemperature.Location = new System.Drawing.Point(9, 117);
            this.lblLowTemperature.Name = "lblLowTemperature";
            this.lblLowTemperature.Size = new System.Drawing.Size(119, 13);
            this.lblLowTemperature.TabIndex = 49;
            this.lblLowTemperature.Text = "Low Temperature Alarm";
            // 
            // lblHighTemperature
            // 
            this.lblHighTemperature.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHighTemperature.AutoSize = true;
            this.lblHighTemperature.Location = new System.Drawing.Point(9, 75);
            this.lblHighTemperature.Name = "lblHighTemperature";
            this.lblHighTemperature.Size = new System.Drawing.Size(121, 13);
            this.lblHighTemperature.TabIndex = 47;
            this.lblHighTemperature.Text = "High Temperature Alarm";
            // 
            // txtInterval
            // 
            this.txtInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtInterval.Location = new System.Drawing.Point(146, 155);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(58, 20);
            this.txtInterval.TabIndex = 44;
            this.txtInterval.Validated += new System.EventHandler(this.txtInterval_Validated);
            this.txtInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInterval_KeyUp);
            this.txtInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInterval_KeyPress);
            // 
            // txtLowAlarm
            // 
            this.txtLowAlarm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtLowAlarm.Location = new System.Drawing.Point(145, 113);
            this.txtLowAlarm.Name = "txtLowAlarm";
            this.txtLowAlarm.Size = new System.Drawing.Size(58, 20);
            this.txtLowAlarm.TabIndex = 45;
            this.txtLowAlarm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLowAlarm_KeyUp);
            this.txtLowAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLowAlarm_KeyPress);
            // 
            // txtHighAlarm
            // 
            this.txtHighAlarm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtHighAlarm.Location = new System.Drawing.Point(145, 70);
            this.txtHighAlarm.Name = "txtHighAlarm";
            this.txtHighAlarm.Size = new System.Drawing.Size(58, 20);
            this.txtHighAlarm.TabIndex = 46;
            this.txtHighAlarm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHighAlarm_KeyUp);
            this.txtHighAlarm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHighAlarm_KeyPress);
            // 
            // cmbTemperature
            // 
            this.cmbTemperature.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemperature.FormattingEnabled = true;
            this.cmbTemperature.Items.AddRange(new object[] {
            "℃",
            "℉"});
            this.cmbTemperature.Location = new System.Drawing.Point(144, 29);
            this.cmbTemperature.Name = "cmbTemperature";
            this.cmbTemperature.Size = new System.Drawing.Size(58, 21);
            this.cmbTemperature.TabIndex = 43;
            this.cmbTemperature.SelectedIndexChanged += new System.EventHandler(this.cmbTemperature_SelectedIndexChanged);
            // 
            // lblTemperatureUnit
            // 
            this.lblTemperatureUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTemperatureUnit.AutoSize = true;
            this.lblTemperatureUnit.Location = new System.Drawing.Point(9, 34);
            this.lblTemperatureUnit.Name = "lblTemperatureUnit";
            this.lblTemperatureUnit.Size = new System.Drawing.Size(89, 13);
            this.lblTemperatureUnit.TabIndex = 42;
            this.lblTemperatureUnit.Text = "Temperature Unit";
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 1;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Controls.Add(this.grpOperation, 0, 0);
            this.tlpSearch.Controls.Add(this.grpResult, 0, 1);
            this.tlpSearch.Location = new System.Drawing.Point(0, 358);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 2;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearch.Size = new System.Drawing.Size(232, 388);
            this.tlpSearch.TabIndex = 9;
            // 
            // grpOperation
            // 
            this.grpOperation.Controls.Add(this.btnSearchTable);
            this.grpOperation.Controls.Add(this.btnListTable);
            this.grpOperation.Controls.Add(this.dtpSearch);
            this.grpOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpOperation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpOperation.Location = new System.Drawing.Point(3, 3);
            this.grpOperation.Name = "grpOperation";
            this.grpOperation.Size = new System.Drawing.Size(226, 124);
            this.grpOperation.TabIndex = 0;
            this.grpOperation.TabStop = false;
            this.grpOperation.Text = "Search Operation";
            // 
            // btnSearchTable
            // 
            this.btnSearchTable.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSearchTable.Location = new System.Drawing.Point(138, 78);
            this.btnSearchTable.Name = "btnSearchTable";
            this.btnSearchTable.Size = new System.Drawing.Size(75, 25);
            this.btnSearchTable.TabIndex = 1;
            this.btnSearchTable.Text = "Search Group";
            this.btnSearchTable.UseVisualStyleBackColor = true;
            this.btnSearchTable.Click += new System.EventHandler(this.btnSearchTable_Click);
            // 
            // btnListTable
            // 
            this.btnListTable.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnListTable.Location = new System.Drawing.Point(13, 78);
            this.btnListTable.Name = "btnListTable";
            this.btnListTable.Size = new System.Drawing.Size(75, 25);
            this.btnListTable.TabIndex = 1;
            this.btnListTable.Text = "All Groups";
            this.btnListTable.UseVisualStyleBackColor = true;
            this.btnListTable.Click += new System.EventHandler(this.btnListTable_Click);
            // 
            // dtpSearch
            // 
            this.dtpSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.dtpSearch.Location = new System.Drawing.Point(13, 33);
            this.dtpSearch.Name = "dtpSearch";
            this.dtpSearch.Size = new System.Drawing.Size(200, 20);
            this.dtpSearch.TabIndex = 0;
            // 
            // grpResult
            // 
            this.grpResult.Controls.Add(this.lstResult);
            this.grpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpResult.Location = new System.Drawing.Point(3, 133);
            this.grpResult.Name = "grpResult";
            this.grpResult.Size = new System.Drawing.Size(226, 252);
            this.grpResult.TabIndex = 1;
            this.grpResult.TabStop = false;
            this.grpResult.Text = "Search Result";
            // 
            // lstResult
            // 
            this.lstResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResult.FormattingEnabled = true;
            this.lstResult.HorizontalScrollbar = true;
            this.lstResult.Location = new System.Drawing.Point(3, 16);
            this.lstResult.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(220, 225);
            this.lstResult.TabIndex = 0;
            this.lstResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstResult_MouseDoubleClick);
            // 
            // dgvRecordGroup
            // 
            this.dgvRecordGroup.AllowUserToAddRows = false;
            this.dgvRecordGroup.AllowUserToDeleteRows = false;
            this.dgvRecordGroup.AllowUserToResizeRows = false;
            this.dgvRecordGroup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRecordGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecordGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecordGroup.Location = new System.Drawing.Point(0, 25);
            this.dgvRecordGroup.MultiSelect = false;
            this.dgvRecordGroup.Name = "dgvRecordGroup";
            this.dgvRecordGroup.ReadOnly = true;
            this.dgvRecordGroup.RowHeadersVisible = false;
            this.dgvRecordGroup.RowTemplate.Height = 23;
            this.dgvRecordGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecordGroup.Size = new System.Drawing.Size(285, 395);
            this.dgvRecordGroup.TabIndex = 8;
            this.dgvRecordGroup.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRecordGroup_CellClick);
            // 
            // tvwFileList
            // 
            this.tvwFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwFileList.ImageIndex = 0;
            this.tvwFileList.ImageList = this.imgTreeNode;
            this.tvwFileList.LabelEdit = true;
            this.tvwFileList.Location = new System.Drawing.Point(0, 25);
            this.tvwFileList.Name = "tvwFileList";
            this.tvwFileList.SelectedImageIndex = 3;
            this.tvwFileList.Size = new System.Drawing.Size(285, 395);
            this.tvwFileList.TabIndex = 7;
            this.tvwFileList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwFileList_NodeMouseDoubleClick);
            this.tvwFileList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwFileList_NodeMouseClick);
            // 
            // imgTreeNode
            // 
            this.imgTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTreeNode.ImageStream")));
            this.imgTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imgTreeNode.Images.SetKeyName(0, "4337_bullet-blue.png");
            this.imgTreeNode.Images.SetKeyName(1, "4248_folder_closed-go.png");
            this.imgTreeNode.Images.SetKeyName(2, "4277_arrow-left1.png");
            this.imgTreeNode.Images.SetKeyName(3, "4299_arrow-right1.png");
            this.imgTreeNode.Images.SetKeyName(4, "4304_arrow-undo.png");
            this.imgTreeNode.Images.SetKeyName(5, "4305_arrow-up.png");
            this.imgTreeNode.Images.SetKeyName(6, "4332_bullet-black.png");
            this.imgTreeNode.Images.SetKeyName(7, "4336_bullet-grey.png");
            // 
            // tsrPanel1
            // 
            this.tsrPanel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tsrPanel1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsrPanel1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrbtnPanel1Close,
            this.tsrlblPanel1Caption});
            this.tsrPanel1.Location = new System.Drawing.Point(0, 0);
            this.tsrPanel1.Name = "tsrPanel1";
            this.tsrPanel1.Size = new System.Drawing.Size(285, 25);
            this.tsrPanel1.TabIndex = 3;
            this.tsrPanel1.Text = "toolStrip2";
            // 
            // tsrbtnPanel1Close
            // 
            this.tsrbtnPanel1Close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsrbtnPanel1Close.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.tsrbtnPanel1Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsrbtnPanel1Close.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsrbtnPanel1Close.Image = ((System.Drawing.Image)(resources.GetObject("tsrbtnPanel1Close.Image")));
            this.tsrbtnPanel1Close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrbtnPanel1Close.Name = "tsrbtnPanel1Close";
            this.tsrbtnPanel1Close.Size = new System.Drawing.Size(23, 22);
            this.tsrbtnPanel1Close.Click += new System.EventHandler(this.tsrbtnClose_Click);
            // 
            // tsrlblPanel1Caption
            // 
            this.tsrlblPanel1Caption.Name = "tsrlblPanel1Caption";
            this.tsrlblPanel1Caption.Size = new System.Drawing.Size(51, 22);
            this.tsrlblPanel1Caption.Text = "Files List";
            // 
            // picBackground
            // 
            this.picBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBackground.Image = ((System.Drawing.Image)(resources.GetObject("picBackground.Image")));
            this.picBackground.Location = new System.Drawing.Point(0, 0);
            this.picBackground.Name = "picBackground";
            this.picBackground.Size = new System.Drawing.Size(439, 420);
            this.picBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBackground.TabIndex = 1;
            this.picBackground.TabStop = false;
            // 
            // zgcRecordCurve
            // 
            this.zgcRecordCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zgcRecordCurve.Location = new System.Drawing.Point(0, 0);
            this.zgcRecordCurve.Margin = new System.Windows.Forms.Padding(4);
            this.zgcRecordCurve.Name = "zgcRecordCurve";
            this.zgcRecordCurve.ScrollGrace = 0D;
            this.zgcRecordCurve.ScrollMaxX = 0D;
            this.zgcRecordCurve.ScrollMaxY = 0D;
            this.zgcRecordCurve.ScrollMaxY2 = 0D;
            this.zgcRecordCurve.ScrollMinX = 0D;
            this.zgcRecordCurve.ScrollMinY = 0D;
            this.zgcRecordCurve.ScrollMinY2 = 0D;
            this.zgcRecordCurve.Size = new System.Drawing.Size(439, 420);
            this.zgcRecordCurve.TabIndex = 0;
            // 
            // usbHidDevice
            // 
            this.usbHidDevice.ProductId = 20512;
            this.usbHidDevice.VendorId = 1046;
            this.usbHidDevice.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usbHidDevice_OnSpecifiedDeviceRemoved);
            this.usbHidDevice.OnDeviceArrived += new System.EventHandler(this.usbHidDevice_OnDeviceArrived);
            this.usbHidDevice.OnDeviceRemoved += new System.EventHandler(this.usbHidDevice_OnDeviceRemoved);
            this.usbHidDevice.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usbHidDevice_OnDataRecieved);
            this.usbHidDevice.OnSpecifiedDeviceArrived += new System.EventHandler(this.usbHidDevice_OnSpecifiedDeviceArrived);
            // 
            // cmsShortCut
            // 
            this.cmsShortCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除文件ToolStripMenuItem});
            this.cmsShortCut.Name = "cmsShortCut";
            this.cmsShortCut.Size = new System.Drawing.Size(108, 26);
            // 
            // 删除文件ToolStripMenuItem
            // 
            this.删除文件ToolStripMenuItem.Name = "删除文件ToolStripMenuItem";
            this.删除文件ToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.删除文件ToolStripMenuItem.Text = "Delete";
            this.删除文件ToolStripMenuItem.Click += new System.EventHandler(this.删除文件ToolStripMenuItem_Click);
            // 
            // frmTemperatureRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 498);
            this.Controls.Add(this.spcDataAndGraph);
            this.Controls.Add(this.ssrInformation);
            this.Controls.Add(this.tsrShortCut);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTemperatureRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Logger-T";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmTemperatureRecord_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTemperatureRecord_FormClosing);
            this.tsrShortCut.ResumeLayout(false);
            this.tsrShortCut.PerformLayout();
            this.ssrInformation.ResumeLayout(false);
            this.ssrInformation.PerformLayout();
            this.spcDataAndGraph.Panel1.ResumeLayout(false);
            this.spcDataAndGraph.Panel1.PerformLayout();
            this.spcDataAndGraph.Panel2.ResumeLayout(false);
            this.spcDataAndGraph.ResumeLayout(false);
            this.pnlConfiguration.ResumeLayout(false);
            this.grpParameter.ResumeLayout(false);
            this.grpParameter.PerformLayout();
            this.tlpSearch.ResumeLayout(false);
            this.grpOperation.ResumeLayout(false);
            this.grpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecordGroup)).EndInit();
            this.tsrPanel1.ResumeLayout(false);
            this.tsrPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).EndInit();
            this.cmsShortCut.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsrShortCut;
        private System.Windows.Forms.ToolStripButton tsrbtnConnection;
        private System.Windows.Forms.ToolStripButton tsrbtnStop;
        private System.Windows.Forms.ToolStripButton tsrbtnSave;
        private System.Windows.Forms.ToolStripButton tsrbtnDelete;
        private System.Windows.Forms.ToolStripButton tsrbtnFileList;
        private System.Windows.Forms.ToolStripButton tsrbtnDataList;
        private System.Windows.Forms.ToolStripButton tsrbtnThreshold;
        private System.Windows.Forms.ToolStripButton tsrbtnSearch;
        private System.Windows.Forms.ToolStripButton tsrbtnConfiguration;
        private System.Windows.Forms.ToolStripButton tsrbtnSwitch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.StatusStrip ssrInformation;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblCurrentStatus;
        private System.Windows.Forms.SplitContainer spcDataAndGraph;
        private ZedGraph.ZedGraphControl zgcRecordCurve;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar tsrprgTransmission;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblTotalSheet;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblCurrentSheet;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
        private System.Windows.Forms.ToolStrip tsrPanel1;
        private System.Windows.Forms.ToolStripButton tsrbtnPanel1Close;
        private System.Windows.Forms.ToolStripLabel tsrlblPanel1Caption;
        private System.Windows.Forms.TreeView tvwFileList;
        private System.Windows.Forms.ImageList imgTreeNode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel6;
        private UsbLibrary.UsbHidPort usbHidDevice;
        private System.Windows.Forms.DataGridView dgvRecordGroup;
        private System.Windows.Forms.ToolStripStatusLabel tsrlblStatistic;
        private System.Windows.Forms.ToolStripButton tsrbtnOpen;
        private System.Windows.Forms.ContextMenuStrip cmsShortCut;
        private System.Windows.Forms.ToolStripMenuItem 删除文件ToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.GroupBox grpOperation;
        private System.Windows.Forms.GroupBox grpResult;
        private System.Windows.Forms.DateTimePicker dtpSearch;
        private System.Windows.Forms.Button btnListTable;
        private System.Windows.Forms.Button btnSearchTable;
        private System.Windows.Forms.ListBox lstResult;
        private System.Windows.Forms.Panel pnlConfiguration;
        private System.Windows.Forms.Button btnConfiguration;
        private System.Windows.Forms.GroupBox grpParameter;
        private System.Windows.Forms.Label lblIntervalUnit;
        private System.Windows.Forms.Label lblLowUnit;
        private System.Windows.Forms.Label lblHighUnit;
        private System.Windows.Forms.DateTimePicker dtConfiguration;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblLowTemperature;
        private System.Windows.Forms.Label lblHighTemperature;
        public System.Windows.Forms.TextBox txtInterval;
        public System.Windows.Forms.TextBox txtLowAlarm;
        public System.Windows.Forms.TextBox txtHighAlarm;
        public System.Windows.Forms.ComboBox cmbTemperature;
        private System.Windows.Forms.Label lblTemperatureUnit;
        private System.Windows.Forms.PictureBox picBackground;
        private System.Windows.Forms.ToolStripButton tsrbtnDownload;
        private System.Windows.Forms.ToolStripButton tsrbtnExport;
    }
}
