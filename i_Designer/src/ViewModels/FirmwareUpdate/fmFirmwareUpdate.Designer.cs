namespace i_Designer.ViewModels.FirmwareUpdate
{
    partial class fmFirmwareUpdate
    {
        private System.ComponentModel.IContainer components = null;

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
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gc_OnlineUpdate = new DevExpress.XtraGrid.GridControl();
            this.gv_OnlineUpdate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModbusStation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentFirmwareVer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewestFirmwareVer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ts_OnlineDebugConnect = new DevExpress.XtraEditors.ToggleSwitch();
            this.btn_Update = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.RegisterAddress = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.bar_Progress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_OnlineUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_OnlineUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ts_OnlineDebugConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegisterAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gc_OnlineUpdate);
            this.layoutControl1.Controls.Add(this.ts_OnlineDebugConnect);
            this.layoutControl1.Controls.Add(this.btn_Update);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12});
            this.layoutControl1.Location = new System.Drawing.Point(0, 76);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(897, 198, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(847, 413);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gc_OnlineUpdate
            // 
            this.gc_OnlineUpdate.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gc_OnlineUpdate.Location = new System.Drawing.Point(24, 24);
            this.gc_OnlineUpdate.MainView = this.gv_OnlineUpdate;
            this.gc_OnlineUpdate.Name = "gc_OnlineUpdate";
            this.gc_OnlineUpdate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gc_OnlineUpdate.Size = new System.Drawing.Size(799, 334);
            this.gc_OnlineUpdate.TabIndex = 5;
            this.gc_OnlineUpdate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_OnlineUpdate});
            // 
            // gv_OnlineUpdate
            // 
            this.gv_OnlineUpdate.ColumnPanelRowHeight = 0;
            this.gv_OnlineUpdate.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelect,
            this.colModuleName,
            this.colModbusStation,
            this.colCurrentFirmwareVer,
            this.colNewestFirmwareVer});
            this.gv_OnlineUpdate.DetailHeight = 391;
            this.gv_OnlineUpdate.FooterPanelHeight = 0;
            this.gv_OnlineUpdate.GridControl = this.gc_OnlineUpdate;
            this.gv_OnlineUpdate.GroupRowHeight = 0;
            this.gv_OnlineUpdate.LevelIndent = 0;
            this.gv_OnlineUpdate.Name = "gv_OnlineUpdate";
            this.gv_OnlineUpdate.OptionsMenu.EnableColumnMenu = false;
            this.gv_OnlineUpdate.OptionsNavigation.AutoFocusNewRow = true;
            this.gv_OnlineUpdate.OptionsNavigation.AutoMoveRowFocus = false;
            this.gv_OnlineUpdate.OptionsNavigation.UseOfficePageNavigation = false;
            this.gv_OnlineUpdate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_OnlineUpdate.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gv_OnlineUpdate.OptionsSelection.MultiSelect = true;
            this.gv_OnlineUpdate.OptionsView.ShowGroupPanel = false;
            this.gv_OnlineUpdate.PreviewIndent = 0;
            this.gv_OnlineUpdate.RowHeight = 0;
            this.gv_OnlineUpdate.ViewCaptionHeight = 0;
            this.gv_OnlineUpdate.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gv_OnlineUpdate_CustomUnboundColumnData);
            // 
            // colSelect
            // 
            this.colSelect.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSelect.FieldName = "onlineUpdateModuleSelect";
            this.colSelect.MinWidth = 22;
            this.colSelect.Name = "colSelect";
            this.colSelect.OptionsColumn.AllowMove = false;
            this.colSelect.OptionsColumn.AllowShowHide = false;
            this.colSelect.OptionsColumn.AllowSize = false;
            this.colSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSelect.OptionsColumn.FixedWidth = true;
            this.colSelect.OptionsColumn.ShowCaption = false;
            this.colSelect.OptionsFilter.AllowAutoFilter = false;
            this.colSelect.OptionsFilter.AllowFilter = false;
            this.colSelect.UnboundDataType = typeof(bool);
            this.colSelect.Visible = true;
            this.colSelect.VisibleIndex = 0;
            this.colSelect.Width = 59;
            // 
            // colModuleName
            // 
            this.colModuleName.Caption = "模組名稱";
            this.colModuleName.FieldName = "onlineUpdateModuleName";
            this.colModuleName.MinWidth = 22;
            this.colModuleName.Name = "colModuleName";
            this.colModuleName.OptionsColumn.AllowEdit = false;
            this.colModuleName.OptionsColumn.AllowMove = false;
            this.colModuleName.OptionsColumn.AllowShowHide = false;
            this.colModuleName.OptionsColumn.AllowSize = false;
            this.colModuleName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colModuleName.OptionsColumn.ReadOnly = true;
            this.colModuleName.OptionsFilter.AllowAutoFilter = false;
            this.colModuleName.OptionsFilter.AllowFilter = false;
            this.colModuleName.Visible = true;
            this.colModuleName.VisibleIndex = 2;
            this.colModuleName.Width = 172;
            // 
            // colModbusStation
            // 
            this.colModbusStation.Caption = "Modbus站號";
            this.colModbusStation.FieldName = "onlineUpdateID";
            this.colModbusStation.MinWidth = 22;
            this.colModbusStation.Name = "colModbusStation";
            this.colModbusStation.OptionsColumn.AllowEdit = false;
            this.colModbusStation.OptionsColumn.AllowMove = false;
            this.colModbusStation.OptionsColumn.AllowShowHide = false;
            this.colModbusStation.OptionsColumn.AllowSize = false;
            this.colModbusStation.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colModbusStation.OptionsColumn.ReadOnly = true;
            this.colModbusStation.OptionsFilter.AllowAutoFilter = false;
            this.colModbusStation.OptionsFilter.AllowFilter = false;
            this.colModbusStation.Visible = true;
            this.colModbusStation.VisibleIndex = 1;
            this.colModbusStation.Width = 123;
            // 
            // colCurrentFirmwareVer
            // 
            this.colCurrentFirmwareVer.Caption = "當前韌體版本";
            this.colCurrentFirmwareVer.FieldName = "onlineUpdateCurrentFirmwareVer";
            this.colCurrentFirmwareVer.MinWidth = 22;
            this.colCurrentFirmwareVer.Name = "colCurrentFirmwareVer";
            this.colCurrentFirmwareVer.OptionsColumn.AllowEdit = false;
            this.colCurrentFirmwareVer.OptionsColumn.AllowMove = false;
            this.colCurrentFirmwareVer.OptionsColumn.AllowShowHide = false;
            this.colCurrentFirmwareVer.OptionsColumn.AllowSize = false;
            this.colCurrentFirmwareVer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCurrentFirmwareVer.OptionsColumn.ReadOnly = true;
            this.colCurrentFirmwareVer.OptionsFilter.AllowAutoFilter = false;
            this.colCurrentFirmwareVer.OptionsFilter.AllowFilter = false;
            this.colCurrentFirmwareVer.Visible = true;
            this.colCurrentFirmwareVer.VisibleIndex = 3;
            this.colCurrentFirmwareVer.Width = 220;
            // 
            // colNewestFirmwareVer
            // 
            this.colNewestFirmwareVer.Caption = "最新韌體版本";
            this.colNewestFirmwareVer.FieldName = "onlineUpdateNewestFirmwareVer";
            this.colNewestFirmwareVer.MinWidth = 63;
            this.colNewestFirmwareVer.Name = "colNewestFirmwareVer";
            this.colNewestFirmwareVer.OptionsColumn.AllowEdit = false;
            this.colNewestFirmwareVer.OptionsColumn.AllowMove = false;
            this.colNewestFirmwareVer.OptionsColumn.AllowShowHide = false;
            this.colNewestFirmwareVer.OptionsColumn.AllowSize = false;
            this.colNewestFirmwareVer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNewestFirmwareVer.OptionsColumn.ReadOnly = true;
            this.colNewestFirmwareVer.OptionsFilter.AllowAutoFilter = false;
            this.colNewestFirmwareVer.OptionsFilter.AllowFilter = false;
            this.colNewestFirmwareVer.Visible = true;
            this.colNewestFirmwareVer.VisibleIndex = 4;
            this.colNewestFirmwareVer.Width = 192;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgCheckBox1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // ts_OnlineDebugConnect
            // 
            this.ts_OnlineDebugConnect.AutoSizeInLayoutControl = true;
            this.ts_OnlineDebugConnect.Location = new System.Drawing.Point(624, 38);
            this.ts_OnlineDebugConnect.Margin = new System.Windows.Forms.Padding(2);
            this.ts_OnlineDebugConnect.Name = "ts_OnlineDebugConnect";
            this.ts_OnlineDebugConnect.Properties.OffText = "關閉";
            this.ts_OnlineDebugConnect.Properties.OnText = "開啟";
            this.ts_OnlineDebugConnect.Size = new System.Drawing.Size(106, 26);
            this.ts_OnlineDebugConnect.StyleController = this.layoutControl1;
            this.ts_OnlineDebugConnect.TabIndex = 15;
            // 
            // btn_Update
            // 
            this.btn_Update.Location = new System.Drawing.Point(12, 374);
            this.btn_Update.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(823, 27);
            this.btn_Update.StyleController = this.layoutControl1;
            this.btn_Update.TabIndex = 20;
            this.btn_Update.Text = "更新";
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.ts_OnlineDebugConnect;
            this.layoutControlItem12.Location = new System.Drawing.Point(683, 30);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(122, 31);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.RegisterAddress});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(847, 413);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btn_Update;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 362);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(827, 31);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // RegisterAddress
            // 
            this.RegisterAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.RegisterAddress.Location = new System.Drawing.Point(0, 0);
            this.RegisterAddress.Name = "RegisterAddress";
            this.RegisterAddress.ShowInCustomizationForm = false;
            this.RegisterAddress.Size = new System.Drawing.Size(827, 362);
            this.RegisterAddress.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gc_OnlineUpdate;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(803, 338);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(22);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barEditItem1,
            this.barEditItem2});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(2);
            this.ribbonControl1.MaxItemId = 6;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.OptionsMenuMinWidth = 247;
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar3});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersInFormCaption = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(847, 76);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "進度";
            this.barEditItem1.Edit = null;
            this.barEditItem1.EditWidth = 570;
            this.barEditItem1.Id = 1;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barEditItem2
            // 
            this.barEditItem2.AutoFillWidthInMenu = DevExpress.Utils.DefaultBoolean.True;
            this.barEditItem2.Caption = "barEditItem2";
            this.barEditItem2.Edit = this.repositoryItemProgressBar3;
            this.barEditItem2.EditWidth = 500;
            this.barEditItem2.Id = 5;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // repositoryItemProgressBar3
            // 
            this.repositoryItemProgressBar3.Name = "repositoryItemProgressBar3";
            this.repositoryItemProgressBar3.ShowTitle = true;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ShowTitle = true;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "ribbonPageGroup1";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "ribbonPageGroup2";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "ribbonPage2";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.bar_Progress});
            this.barManager1.MaxItemId = 2;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar2});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_Progress)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AllowRightClickInMenu = false;
            this.barStaticItem1.Caption = "(X/X)";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bar_Progress
            // 
            this.bar_Progress.AllowRightClickInMenu = false;
            this.bar_Progress.AutoFillWidth = true;
            this.bar_Progress.Edit = this.repositoryItemProgressBar2;
            this.bar_Progress.Id = 1;
            this.bar_Progress.Name = "bar_Progress";
            this.bar_Progress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar2
            // 
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            this.repositoryItemProgressBar2.ShowTitle = true;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(847, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 489);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(847, 30);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 489);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(847, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 489);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // fmFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 519);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmFirmwareUpdate";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "韌體更新";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmFirmwareUpdate_FormClosing);
            this.Load += new System.EventHandler(this.fmFirmwareUpdate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_OnlineUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_OnlineUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ts_OnlineDebugConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegisterAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.ToggleSwitch ts_OnlineDebugConnect;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.SimpleButton btn_Update;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraGrid.GridControl gc_OnlineUpdate;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_OnlineUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colModuleName;
        private DevExpress.XtraGrid.Columns.GridColumn colModbusStation;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentFirmwareVer;
        private DevExpress.XtraGrid.Columns.GridColumn colNewestFirmwareVer;
        private DevExpress.XtraLayout.LayoutControlGroup RegisterAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem bar_Progress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
