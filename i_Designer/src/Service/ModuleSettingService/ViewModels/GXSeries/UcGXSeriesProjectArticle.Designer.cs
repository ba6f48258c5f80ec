namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    partial class UcGXSeriesProjectArticle
    {
        #region 元件設計工具產生的程式碼

        //
        // 此檔包含格式設計工具支援需要的設計工具產生的程式碼。不建議使用程式碼編輯器進行修改。
        //
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            this.tColModubleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tcolModbusID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dc_ModulePlan = new DiagramControlEx();
            this.uploadLog1 = new DevExpress.XtraGrid.GridControl();
            this.LogView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colicon1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gpModuleSetting = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gpModuleConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpModuleConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.gpLog = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.gpModuleList = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ly_gpModuleList = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem4 = new DevExpress.XtraLayout.SplitterItem();
            this.gpPowerInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.OfflineModuleBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.OfflineModulePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc_ModulePlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadLog1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleSetting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPowerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.moduleTreeList);
            this.layoutControl1.Controls.Add(this.dc_ModulePlan);
            this.layoutControl1.Controls.Add(this.uploadLog1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(9942, 563, 1705, 1158);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1250, 638);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // moduleTreeList
            // 
            this.moduleTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Red;
            this.moduleTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.moduleTreeList.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Red;
            this.moduleTreeList.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.moduleTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.moduleTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tColModubleName,
            this.tcolModbusID});
            this.moduleTreeList.FixedLineWidth = 3;
            this.moduleTreeList.Location = new System.Drawing.Point(2, 33);
            this.moduleTreeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moduleTreeList.MinWidth = 22;
            this.moduleTreeList.Name = "moduleTreeList";
            this.moduleTreeList.BeginUnboundLoad();
            this.moduleTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.moduleTreeList.AppendNode(new object[] {
            null,
            null}, -1);
            this.moduleTreeList.EndUnboundLoad();
            this.moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            this.moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            this.moduleTreeList.OptionsMenu.EnableNodeMenu = false;
            this.moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTreeList.OptionsSelection.MultiSelect = true;
            this.moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.moduleTreeList.Size = new System.Drawing.Size(321, 603);
            this.moduleTreeList.TabIndex = 6;
            this.moduleTreeList.TreeLevelWidth = 21;
            this.moduleTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ModuleTreeList_FocusedNodeChanged);
            this.moduleTreeList.SelectionChanged += new System.EventHandler(this.ModuleTreeList_SelectionChanged);
            this.moduleTreeList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ModuleTreeList_MouseClick);
            // 
            // tColModubleName
            // 
            this.tColModubleName.Caption = "模組";
            this.tColModubleName.FieldName = "Name";
            this.tColModubleName.MinWidth = 22;
            this.tColModubleName.Name = "tColModubleName";
            this.tColModubleName.OptionsColumn.AllowEdit = false;
            this.tColModubleName.OptionsColumn.AllowMove = false;
            this.tColModubleName.OptionsColumn.AllowSort = false;
            this.tColModubleName.OptionsColumn.ReadOnly = true;
            this.tColModubleName.OptionsFilter.AllowAutoFilter = false;
            this.tColModubleName.OptionsFilter.AllowFilter = false;
            this.tColModubleName.Visible = true;
            this.tColModubleName.VisibleIndex = 0;
            this.tColModubleName.Width = 168;
            // 
            // tcolModbusID
            // 
            this.tcolModbusID.Caption = "站號";
            this.tcolModbusID.FieldName = "ModbusID";
            this.tcolModbusID.MinWidth = 22;
            this.tcolModbusID.Name = "tcolModbusID";
            this.tcolModbusID.OptionsColumn.AllowEdit = false;
            this.tcolModbusID.OptionsColumn.AllowMove = false;
            this.tcolModbusID.OptionsColumn.AllowSort = false;
            this.tcolModbusID.OptionsColumn.ReadOnly = true;
            this.tcolModbusID.OptionsFilter.AllowAutoFilter = false;
            this.tcolModbusID.OptionsFilter.AllowFilter = false;
            this.tcolModbusID.Visible = true;
            this.tcolModbusID.VisibleIndex = 1;
            this.tcolModbusID.Width = 87;
            // 
            // dc_ModulePlan
            // 
            this.dc_ModulePlan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dc_ModulePlan.Location = new System.Drawing.Point(339, 33);
            this.dc_ModulePlan.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dc_ModulePlan.Name = "dc_ModulePlan";
            // 
            // dc_ModulePlan.OptionsBehavior
            // 
            this.dc_ModulePlan.OptionsBehavior.AllowMiddleButtonDrag = false;
            this.dc_ModulePlan.OptionsBehavior.EnableProportionalResizing = false;
            this.dc_ModulePlan.OptionsBehavior.ScrollMode = DevExpress.Diagram.Core.DiagramScrollMode.Content;
            this.dc_ModulePlan.OptionsBehavior.SelectedStencils = new DevExpress.Diagram.Core.StencilCollection(new string[] {
        "BasicShapes",
        "BasicFlowchartShapes"});
            this.dc_ModulePlan.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.None;
            this.dc_ModulePlan.OptionsBehavior.ShowQuickShapes = false;
            this.dc_ModulePlan.OptionsBehavior.SnapToGrid = false;
            this.dc_ModulePlan.OptionsBehavior.SnapToItems = false;
            // 
            // dc_ModulePlan.OptionsConnector
            // 
            this.dc_ModulePlan.OptionsConnector.LineJumpPlacement = DevExpress.Diagram.Core.LineJumpPlacement.None;
            this.dc_ModulePlan.OptionsConnector.LineJumpStyle = null;
            // 
            // dc_ModulePlan.OptionsProtection
            // 
            this.dc_ModulePlan.OptionsProtection.AllowCopyItems = false;
            this.dc_ModulePlan.OptionsProtection.AllowResizeItems = false;
            this.dc_ModulePlan.OptionsProtection.IsReadOnly = true;
            this.dc_ModulePlan.OptionsView.BringIntoViewMargin = 1F;
            this.dc_ModulePlan.OptionsView.CanvasSizeMode = DevExpress.Diagram.Core.CanvasSizeMode.Fill;
            this.dc_ModulePlan.OptionsView.MaxZoomFactor = 2F;
            this.dc_ModulePlan.OptionsView.MinZoomFactor = 0.5F;
            this.dc_ModulePlan.OptionsView.PageMargin = new System.Windows.Forms.Padding(0);
            this.dc_ModulePlan.OptionsView.PageSize = new System.Drawing.SizeF(833F, 282F);
            this.dc_ModulePlan.OptionsView.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.dc_ModulePlan.OptionsView.PropertiesPanelVisibility = DevExpress.Diagram.Core.PropertiesPanelVisibility.Closed;
            this.dc_ModulePlan.OptionsView.ScrollMargin = new System.Windows.Forms.Padding(0);
            this.dc_ModulePlan.OptionsView.ShowGrid = false;
            this.dc_ModulePlan.OptionsView.ShowPageBreaks = false;
            this.dc_ModulePlan.OptionsView.ShowRulers = false;
            this.dc_ModulePlan.Size = new System.Drawing.Size(496, 415);
            this.dc_ModulePlan.StyleController = this.layoutControl1;
            this.dc_ModulePlan.TabIndex = 5;
            this.dc_ModulePlan.Text = "diagramControl1";
            this.dc_ModulePlan.SelectionChanged += new System.EventHandler<DevExpress.XtraDiagram.DiagramSelectionChangedEventArgs>(this.ModulePlan_SelectionChanged);
            this.dc_ModulePlan.ZoomFactorChanged += new System.EventHandler<DevExpress.XtraDiagram.DiagramZoomFactorChangedEventArgs>(this.ModulePlan_ZoomFactorChanged);
            this.dc_ModulePlan.SizeChanged += new System.EventHandler(this.ModulePlan_SizeChanged);
            // 
            // uploadLog1
            // 
            this.uploadLog1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uploadLog1.Location = new System.Drawing.Point(339, 495);
            this.uploadLog1.MainView = this.LogView1;
            this.uploadLog1.Margin = new System.Windows.Forms.Padding(0);
            this.uploadLog1.Name = "uploadLog1";
            this.uploadLog1.Size = new System.Drawing.Size(496, 141);
            this.uploadLog1.TabIndex = 10;
            this.uploadLog1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LogView1});
            // 
            // LogView1
            // 
            this.LogView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LogView1.ColumnPanelRowHeight = 0;
            this.LogView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOID1,
            this.colicon1,
            this.colLogTime1,
            this.colLogLevel1});
            this.LogView1.DetailHeight = 391;
            this.LogView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.LogView1.FooterPanelHeight = 0;
            this.LogView1.GridControl = this.uploadLog1;
            this.LogView1.GroupRowHeight = 0;
            this.LogView1.Images = this.svgImageCollection1;
            this.LogView1.LevelIndent = 0;
            this.LogView1.Name = "LogView1";
            this.LogView1.OptionsMenu.EnableColumnMenu = false;
            this.LogView1.OptionsMenu.EnableFooterMenu = false;
            this.LogView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.LogView1.OptionsNavigation.AutoFocusNewRow = true;
            this.LogView1.OptionsNavigation.AutoMoveRowFocus = false;
            this.LogView1.OptionsNavigation.UseOfficePageNavigation = false;
            this.LogView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.LogView1.OptionsSelection.MultiSelect = true;
            this.LogView1.OptionsView.RowAutoHeight = true;
            this.LogView1.OptionsView.ShowGroupPanel = false;
            this.LogView1.PreviewIndent = 0;
            this.LogView1.RowHeight = 0;
            this.LogView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOID1, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.LogView1.ViewCaptionHeight = 0;
            // 
            // colOID1
            // 
            this.colOID1.Caption = "OID";
            this.colOID1.FieldName = "OID";
            this.colOID1.MinWidth = 22;
            this.colOID1.Name = "colOID1";
            this.colOID1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colOID1.OptionsColumn.FixedWidth = true;
            this.colOID1.Width = 84;
            // 
            // colicon1
            // 
            this.colicon1.AppearanceHeader.Options.UseTextOptions = true;
            this.colicon1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colicon1.Caption = " ";
            this.colicon1.FieldName = "LogLevel";
            this.colicon1.MinWidth = 22;
            this.colicon1.Name = "colicon1";
            this.colicon1.OptionsColumn.AllowEdit = false;
            this.colicon1.OptionsColumn.AllowFocus = false;
            this.colicon1.OptionsColumn.AllowMove = false;
            this.colicon1.OptionsColumn.AllowShowHide = false;
            this.colicon1.OptionsColumn.AllowSize = false;
            this.colicon1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colicon1.OptionsFilter.AllowAutoFilter = false;
            this.colicon1.OptionsFilter.AllowFilter = false;
            this.colicon1.Visible = true;
            this.colicon1.VisibleIndex = 0;
            this.colicon1.Width = 60;
            // 
            // colLogTime1
            // 
            this.colLogTime1.Caption = "時間";
            this.colLogTime1.FieldName = "LogTime";
            this.colLogTime1.MinWidth = 22;
            this.colLogTime1.Name = "colLogTime1";
            this.colLogTime1.OptionsColumn.AllowEdit = false;
            this.colLogTime1.OptionsColumn.AllowFocus = false;
            this.colLogTime1.OptionsColumn.AllowMove = false;
            this.colLogTime1.OptionsColumn.AllowShowHide = false;
            this.colLogTime1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLogTime1.OptionsFilter.AllowAutoFilter = false;
            this.colLogTime1.OptionsFilter.AllowFilter = false;
            this.colLogTime1.Visible = true;
            this.colLogTime1.VisibleIndex = 1;
            this.colLogTime1.Width = 164;
            // 
            // colLogLevel1
            // 
            this.colLogLevel1.Caption = "描述";
            this.colLogLevel1.FieldName = "Content";
            this.colLogLevel1.MinWidth = 22;
            this.colLogLevel1.Name = "colLogLevel1";
            this.colLogLevel1.OptionsColumn.AllowEdit = false;
            this.colLogLevel1.OptionsColumn.AllowFocus = false;
            this.colLogLevel1.OptionsColumn.AllowMove = false;
            this.colLogLevel1.OptionsColumn.AllowShowHide = false;
            this.colLogLevel1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLogLevel1.OptionsFilter.AllowAutoFilter = false;
            this.colLogLevel1.OptionsFilter.AllowFilter = false;
            this.colLogLevel1.Visible = true;
            this.colLogLevel1.VisibleIndex = 2;
            this.colLogLevel1.Width = 240;
            // 
            // svgImageCollection1
            // 
            this.svgImageCollection1.Add("actions_checkcircled", "image://svgimages/icon builder/actions_checkcircled.svg");
            this.svgImageCollection1.Add("warning", "image://svgimages/status/warning.svg");
            this.svgImageCollection1.Add("actions_deletecircled", "image://svgimages/icon builder/actions_deletecircled.svg");
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gpModuleSetting,
            this.gpModuleConfiguration,
            this.gpLog,
            this.gpModuleList,
            this.splitterItem1,
            this.splitterItem3,
            this.splitterItem4,
            this.gpPowerInfo,
            this.splitterItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1250, 638);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // gpModuleSetting
            // 
            this.gpModuleSetting.CustomizationFormText = "模組參數設定";
            this.gpModuleSetting.Location = new System.Drawing.Point(849, 0);
            this.gpModuleSetting.Name = "gpModuleSetting";
            this.gpModuleSetting.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleSetting.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleSetting.Size = new System.Drawing.Size(401, 450);
            this.gpModuleSetting.Text = "模組參數設定";
            // 
            // gpModuleConfiguration
            // 
            this.gpModuleConfiguration.CustomizationFormText = "模組規劃";
            this.gpModuleConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpModuleConfiguration});
            this.gpModuleConfiguration.Location = new System.Drawing.Point(337, 0);
            this.gpModuleConfiguration.Name = "gpModuleConfiguration";
            this.gpModuleConfiguration.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleConfiguration.Size = new System.Drawing.Size(500, 450);
            this.gpModuleConfiguration.Text = "模組規劃";
            // 
            // ly_gpModuleConfiguration
            // 
            this.ly_gpModuleConfiguration.Control = this.dc_ModulePlan;
            this.ly_gpModuleConfiguration.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpModuleConfiguration.CustomizationFormText = "ly_gpModuleConfiguration";
            this.ly_gpModuleConfiguration.Location = new System.Drawing.Point(0, 0);
            this.ly_gpModuleConfiguration.Name = "ly_gpModuleConfiguration";
            this.ly_gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpModuleConfiguration.Size = new System.Drawing.Size(496, 415);
            this.ly_gpModuleConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpModuleConfiguration.TextVisible = false;
            // 
            // gpLog
            // 
            this.gpLog.CustomizationFormText = "日誌資訊";
            this.gpLog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpLog});
            this.gpLog.Location = new System.Drawing.Point(337, 462);
            this.gpLog.Name = "gpLog";
            this.gpLog.OptionsItemText.TextToControlDistance = 3;
            this.gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpLog.Size = new System.Drawing.Size(500, 176);
            this.gpLog.Text = "日誌資訊";
            // 
            // ly_gpLog
            // 
            this.ly_gpLog.Control = this.uploadLog1;
            this.ly_gpLog.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpLog.CustomizationFormText = "ly_gpLog";
            this.ly_gpLog.Location = new System.Drawing.Point(0, 0);
            this.ly_gpLog.Name = "ly_gpLog";
            this.ly_gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpLog.Size = new System.Drawing.Size(496, 141);
            this.ly_gpLog.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpLog.TextVisible = false;
            // 
            // gpModuleList
            // 
            this.gpModuleList.CustomizationFormText = "模組列表";
            this.gpModuleList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ly_gpModuleList});
            this.gpModuleList.Location = new System.Drawing.Point(0, 0);
            this.gpModuleList.Name = "gpModuleList";
            this.gpModuleList.OptionsItemText.TextToControlDistance = 3;
            this.gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpModuleList.Size = new System.Drawing.Size(325, 638);
            this.gpModuleList.Text = "模組列表";
            // 
            // ly_gpModuleList
            // 
            this.ly_gpModuleList.Control = this.moduleTreeList;
            this.ly_gpModuleList.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.ly_gpModuleList.CustomizationFormText = "ly_gpModuleList";
            this.ly_gpModuleList.Location = new System.Drawing.Point(0, 0);
            this.ly_gpModuleList.Name = "ly_gpModuleList";
            this.ly_gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ly_gpModuleList.Size = new System.Drawing.Size(321, 603);
            this.ly_gpModuleList.TextSize = new System.Drawing.Size(0, 0);
            this.ly_gpModuleList.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(325, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(12, 638);
            // 
            // splitterItem3
            // 
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.Location = new System.Drawing.Point(837, 0);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(12, 450);
            // 
            // splitterItem4
            // 
            this.splitterItem4.AllowHotTrack = true;
            this.splitterItem4.Location = new System.Drawing.Point(337, 450);
            this.splitterItem4.Name = "splitterItem4";
            this.splitterItem4.Size = new System.Drawing.Size(913, 12);
            // 
            // gpPowerInfo
            // 
            this.gpPowerInfo.Location = new System.Drawing.Point(849, 462);
            this.gpPowerInfo.Name = "gpPowerInfo";
            this.gpPowerInfo.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gpPowerInfo.Size = new System.Drawing.Size(401, 176);
            this.gpPowerInfo.Text = "模組功耗";
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(837, 462);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(12, 176);
            // 
            // OfflineModuleBarManager
            // 
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlTop);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlBottom);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlLeft);
            this.OfflineModuleBarManager.DockControls.Add(this.barDockControlRight);
            this.OfflineModuleBarManager.Form = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.OfflineModuleBarManager;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 638);
            this.barDockControlBottom.Manager = this.OfflineModuleBarManager;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.OfflineModuleBarManager;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 638);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1250, 0);
            this.barDockControlRight.Manager = this.OfflineModuleBarManager;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 638);
            // 
            // OfflineModulePopupMenu
            // 
            this.OfflineModulePopupMenu.Manager = this.OfflineModuleBarManager;
            this.OfflineModulePopupMenu.Name = "OfflineModulePopupMenu";
            // 
            // UcGXSeriesProjectArticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "UcGXSeriesProjectArticle";
            this.Size = new System.Drawing.Size(1250, 638);
            this.Load += new System.EventHandler(this.UcGXSeriesProjectArticle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dc_ModulePlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uploadLog1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleSetting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpModuleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ly_gpModuleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPowerInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModuleBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OfflineModulePopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
