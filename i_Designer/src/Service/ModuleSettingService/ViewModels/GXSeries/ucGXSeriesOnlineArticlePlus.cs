/*
 * Builds the screen's layout: a module tree, a read-only diagram and a log grid sorted by OID with
 * an icon column. It also wires handlers for tree focus, diagram selection, zoom and resize, a
 * timer tick and Load.
 */
using DevExpress.XtraDiagram;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraDiagram.Base;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Property changes sit between BeginInit/EndInit and SuspendLayout/ResumeLayout so each
        /// control applies them as one batch. The one-second timer is created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            layoutControl1 = new LayoutControl();
            moduleTreeList = new TreeList();
            tColModubleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            tcolModbusID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            dc_ModulePlan = new DiagramControlEx();
            uploadLog1 = new GridControl();
            LogView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colOID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colicon1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLogTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLogLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            layoutControlGroup2 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlGroup8 = new LayoutControlGroup();
            layoutControlItem5 = new LayoutControlItem();
            layoutControlGroup1 = new LayoutControlGroup();
            gpModuleSetting = new LayoutControlGroup();
            gpModuleConfiguration = new LayoutControlGroup();
            layoutControlItem2 = new LayoutControlItem();
            gpLog = new LayoutControlGroup();
            layoutControlItem4 = new LayoutControlItem();
            gpModuleList = new LayoutControlGroup();
            layoutControlItem3 = new LayoutControlItem();
            splitterItem1 = new SplitterItem();
            splitterItem3 = new SplitterItem();
            splitterItem4 = new SplitterItem();
            timer1 = new System.Windows.Forms.Timer(components);
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(i_Designer.Service.OtherService.ViewModels.WaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            OfflineModuleBarManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            OfflineModulePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)moduleTreeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dc_ModulePlan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uploadLog1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LogView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleSetting).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleConfiguration).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gpLog).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)OfflineModuleBarManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)OfflineModulePopupMenu).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(moduleTreeList);
            layoutControl1.Controls.Add(dc_ModulePlan);
            layoutControl1.Controls.Add(uploadLog1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.HiddenItems.AddRange(new BaseLayoutItem[] { layoutControlGroup2, layoutControlGroup8 });
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(945, 430, 975, 600);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1242, 634);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // moduleTreeList
            // 
            moduleTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Red;
            moduleTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            moduleTreeList.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Red;
            moduleTreeList.Appearance.SelectedRow.Options.UseBorderColor = true;
            moduleTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            moduleTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { tColModubleName, tcolModbusID });
            moduleTreeList.FixedLineWidth = 3;
            moduleTreeList.Location = new System.Drawing.Point(3, 34);
            moduleTreeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            moduleTreeList.MinWidth = 22;
            moduleTreeList.Name = "moduleTreeList";
            moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            moduleTreeList.OptionsMenu.EnableNodeMenu = false;
            moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            moduleTreeList.Size = new System.Drawing.Size(288, 597);
            moduleTreeList.TabIndex = 6;
            moduleTreeList.TreeLevelWidth = 21;
            moduleTreeList.FocusedNodeChanged += moduleTreeList_FocusedNodeChanged;
            moduleTreeList.BeginUnboundLoad();
            moduleTreeList.AppendNode(new object[] { null, null }, -1);
            moduleTreeList.AppendNode(new object[] { null, null }, -1);
            moduleTreeList.EndUnboundLoad();
            // 
            // tColModubleName
            // 
            tColModubleName.Caption = "模組";
            tColModubleName.FieldName = "Name";
            tColModubleName.OptionsColumn.AllowEdit = false;
            tColModubleName.OptionsColumn.AllowMove = false;
            tColModubleName.OptionsColumn.AllowSort = false;
            tColModubleName.OptionsColumn.ReadOnly = true;
            tColModubleName.OptionsFilter.AllowAutoFilter = false;
            tColModubleName.OptionsFilter.AllowFilter = false;
            tColModubleName.MinWidth = 22;
            tColModubleName.Name = "tColModubleName";
            tColModubleName.Visible = true;
            tColModubleName.VisibleIndex = 0;
            tColModubleName.Width = 168;
            // 
            // tcolModbusID
            // 
            tcolModbusID.Caption = "站號";
            tcolModbusID.FieldName = "ModbusID";
            tcolModbusID.OptionsColumn.AllowEdit = false;
            tcolModbusID.OptionsColumn.AllowMove = false;
            tcolModbusID.OptionsColumn.AllowSort = false;
            tcolModbusID.OptionsColumn.ReadOnly = true;
            tcolModbusID.OptionsFilter.AllowAutoFilter = false;
            tcolModbusID.OptionsFilter.AllowFilter = false;
            tcolModbusID.MinWidth = 22;
            tcolModbusID.Name = "tcolModbusID";
            tcolModbusID.Visible = true;
            tcolModbusID.VisibleIndex = 1;
            tcolModbusID.Width = 87;
            // 
            // dc_ModulePlan
            // 
            dc_ModulePlan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            dc_ModulePlan.Location = new System.Drawing.Point(309, 34);
            dc_ModulePlan.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            dc_ModulePlan.Name = "dc_ModulePlan";
            dc_ModulePlan.OptionsBehavior.AllowMiddleButtonDrag = false;
            dc_ModulePlan.OptionsBehavior.EnableProportionalResizing = false;
            dc_ModulePlan.OptionsBehavior.ScrollMode = DevExpress.Diagram.Core.DiagramScrollMode.Content;
            dc_ModulePlan.OptionsBehavior.SelectedStencils = new DevExpress.Diagram.Core.StencilCollection(new[] { "BasicShapes", "BasicFlowchartShapes" });
            dc_ModulePlan.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.None;
            dc_ModulePlan.OptionsBehavior.ShowQuickShapes = false;
            dc_ModulePlan.OptionsBehavior.SnapToGrid = false;
            dc_ModulePlan.OptionsBehavior.SnapToItems = false;
            dc_ModulePlan.OptionsConnector.LineJumpPlacement = DevExpress.Diagram.Core.LineJumpPlacement.None;
            dc_ModulePlan.OptionsConnector.LineJumpStyle = null;
            dc_ModulePlan.OptionsProtection.AllowCopyItems = false;
            dc_ModulePlan.OptionsProtection.AllowResizeItems = false;
            dc_ModulePlan.OptionsProtection.IsReadOnly = true;
            dc_ModulePlan.OptionsView.BringIntoViewMargin = 1F;
            dc_ModulePlan.OptionsView.CanvasSizeMode = DevExpress.Diagram.Core.CanvasSizeMode.Fill;
            dc_ModulePlan.OptionsView.MaxZoomFactor = 2F;
            dc_ModulePlan.OptionsView.MinZoomFactor = 0.5F;
            dc_ModulePlan.OptionsView.PageMargin = new System.Windows.Forms.Padding(0);
            dc_ModulePlan.OptionsView.PageSize = new System.Drawing.SizeF(833F, 282F);
            dc_ModulePlan.OptionsView.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            dc_ModulePlan.OptionsView.PropertiesPanelVisibility = DevExpress.Diagram.Core.PropertiesPanelVisibility.Visible;
            dc_ModulePlan.OptionsView.ScrollMargin = new System.Windows.Forms.Padding(0);
            dc_ModulePlan.OptionsView.ShowGrid = false;
            dc_ModulePlan.OptionsView.ShowPageBreaks = false;
            dc_ModulePlan.OptionsView.ShowRulers = false;
            dc_ModulePlan.Size = new System.Drawing.Size(469, 371);
            dc_ModulePlan.StyleController = layoutControl1;
            dc_ModulePlan.TabIndex = 5;
            dc_ModulePlan.Text = "diagramControl1";
            dc_ModulePlan.SelectionChanged += ModulePlan_SelectionChanged;
            dc_ModulePlan.ZoomFactorChanged += ModulePlan_ZoomFactorChanged;
            dc_ModulePlan.SizeChanged += ModulePlan_SizeChanged;
            // 
            // uploadLog1
            // 
            // 
            // uploadLog1.EmbeddedNavigator
            // 
            uploadLog1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uploadLog1.Location = new System.Drawing.Point(309, 454);
            uploadLog1.MainView = LogView1;
            uploadLog1.Margin = new System.Windows.Forms.Padding(0);
            uploadLog1.Name = "uploadLog1";
            uploadLog1.Size = new System.Drawing.Size(930, 177);
            uploadLog1.TabIndex = 10;
            uploadLog1.ViewCollection.AddRange(new BaseView[] { LogView1 });
            // 
            // LogView1
            // 
            LogView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            LogView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colOID1, colicon1, colLogTime1, colLogLevel1 });
            LogView1.DetailHeight = 391;
            LogView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            LogView1.GridControl = uploadLog1;
            LogView1.Images = svgImageCollection1;
            LogView1.Name = "LogView1";
            LogView1.OptionsClipboard.AllowCopy = DefaultBoolean.True;
            LogView1.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
            LogView1.OptionsMenu.EnableColumnMenu = false;
            LogView1.OptionsNavigation.AutoFocusNewRow = true;
            LogView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            LogView1.OptionsSelection.MultiSelect = true;
            LogView1.OptionsView.ShowGroupPanel = false;
            LogView1.OptionsView.BestFitMaxRowCount = -1;
            LogView1.OptionsView.RowAutoHeight = true;
            LogView1.OptionsView.ColumnAutoWidth = true;
            LogView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colOID1, DevExpress.Data.ColumnSortOrder.Ascending) });
            // 
            // colOID1
            // 
            colOID1.Caption = "OID";
            colOID1.FieldName = "OID";
            colOID1.MinWidth = 22;
            colOID1.Name = "colOID1";
            colOID1.OptionsColumn.AllowSort = DefaultBoolean.True;
            colOID1.OptionsColumn.FixedWidth = true;
            colOID1.Width = 84;
            // 
            // colicon1
            // 
            colicon1.AppearanceHeader.Options.UseTextOptions = true;
            colicon1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colicon1.Caption = " ";
            colicon1.FieldName = "LogLevel";
            colicon1.MinWidth = 22;
            colicon1.Name = "colicon1";
            colicon1.OptionsColumn.AllowEdit = false;
            colicon1.OptionsColumn.AllowFocus = false;
            colicon1.OptionsColumn.AllowMove = false;
            colicon1.OptionsColumn.AllowShowHide = false;
            colicon1.OptionsColumn.AllowSize = false;
            colicon1.OptionsColumn.AllowSort = DefaultBoolean.False;
            colicon1.OptionsFilter.AllowAutoFilter = false;
            colicon1.OptionsFilter.AllowFilter = false;
            colicon1.Visible = true;
            colicon1.VisibleIndex = 0;
            colicon1.Width = 60;
            // 
            // colLogTime1
            // 
            colLogTime1.Caption = "時間";
            colLogTime1.FieldName = "LogTime";
            colLogTime1.MinWidth = 22;
            colLogTime1.Name = "colLogTime1";
            colLogTime1.OptionsColumn.AllowEdit = false;
            colLogTime1.OptionsColumn.AllowFocus = false;
            colLogTime1.OptionsColumn.AllowMove = false;
            colLogTime1.OptionsColumn.AllowShowHide = false;
            colLogTime1.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLogTime1.OptionsFilter.AllowAutoFilter = false;
            colLogTime1.OptionsFilter.AllowFilter = false;
            colLogTime1.Visible = true;
            colLogTime1.VisibleIndex = 1;
            colLogTime1.Width = 201;
            // 
            // colLogLevel1
            // 
            colLogLevel1.Caption = "描述";
            colLogLevel1.FieldName = "Content";
            colLogLevel1.MinWidth = 22;
            colLogLevel1.Name = "colLogLevel1";
            colLogLevel1.OptionsColumn.AllowEdit = false;
            colLogLevel1.OptionsColumn.AllowFocus = false;
            colLogLevel1.OptionsColumn.AllowMove = false;
            colLogLevel1.OptionsColumn.AllowShowHide = false;
            colLogLevel1.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLogLevel1.OptionsFilter.AllowAutoFilter = false;
            colLogLevel1.OptionsColumn.FixedWidth = false;
            colLogLevel1.OptionsFilter.AllowFilter = false;
            colLogLevel1.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            colLogLevel1.Visible = true;
            colLogLevel1.VisibleIndex = 2;
            colLogLevel1.Width = 663;
            // 
            // svgImageCollection1
            // 
            svgImageCollection1.Add("actions_checkcircled", "image://svgimages/icon builder/actions_checkcircled.svg");
            svgImageCollection1.Add("warning", "image://svgimages/status/warning.svg");
            svgImageCollection1.Add("actions_deletecircled", "image://svgimages/icon builder/actions_deletecircled.svg");
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(223, 319);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextSize = new System.Drawing.Size(135, 19);
            // 
            // layoutControlGroup8
            // 
            layoutControlGroup8.CustomizationFormText = "日誌資訊";
            layoutControlGroup8.Items.AddRange(new BaseLayoutItem[] { layoutControlItem5 });
            layoutControlGroup8.Location = new System.Drawing.Point(0, 306);
            layoutControlGroup8.Name = "layoutControlGroup8";
            layoutControlGroup8.OptionsItemText.TextToControlDistance = 3;
            layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup8.Size = new System.Drawing.Size(956, 255);
            layoutControlGroup8.Text = "日誌資訊";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextSize = new System.Drawing.Size(135, 19);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { gpModuleSetting, gpModuleConfiguration, gpLog, gpModuleList, splitterItem1, splitterItem3, splitterItem4 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new System.Drawing.Size(1242, 634);
            layoutControlGroup1.TextVisible = false;
            // 
            // gpModuleSetting
            // 
            gpModuleSetting.CustomizationFormText = "模組參數設定";
            gpModuleSetting.Location = new System.Drawing.Point(793, 0);
            gpModuleSetting.Name = "gpModuleSetting";
            gpModuleSetting.OptionsItemText.TextToControlDistance = 3;
            gpModuleSetting.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleSetting.Size = new System.Drawing.Size(449, 408);
            gpModuleSetting.Text = "模組參數設定";
            // 
            // gpModuleConfiguration
            // 
            gpModuleConfiguration.CustomizationFormText = "模組規劃";
            gpModuleConfiguration.Items.AddRange(new BaseLayoutItem[] { layoutControlItem2 });
            gpModuleConfiguration.Location = new System.Drawing.Point(306, 0);
            gpModuleConfiguration.Name = "gpModuleConfiguration";
            gpModuleConfiguration.OptionsItemText.TextToControlDistance = 3;
            gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleConfiguration.Size = new System.Drawing.Size(475, 408);
            gpModuleConfiguration.Text = "模組規劃";
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = dc_ModulePlan;
            layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem2.Size = new System.Drawing.Size(469, 371);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // gpLog
            // 
            gpLog.CustomizationFormText = "日誌資訊";
            gpLog.Items.AddRange(new BaseLayoutItem[] { layoutControlItem4 });
            gpLog.Location = new System.Drawing.Point(306, 420);
            gpLog.Name = "gpLog";
            gpLog.OptionsItemText.TextToControlDistance = 3;
            gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpLog.Size = new System.Drawing.Size(936, 214);
            gpLog.Text = "日誌資訊";
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = uploadLog1;
            layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem4.CustomizationFormText = "layoutControlItem5";
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem4.Size = new System.Drawing.Size(930, 177);
            layoutControlItem4.Text = "layoutControlItem5";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // gpModuleList
            // 
            gpModuleList.CustomizationFormText = "模組列表";
            gpModuleList.Items.AddRange(new BaseLayoutItem[] { layoutControlItem3 });
            gpModuleList.Location = new System.Drawing.Point(0, 0);
            gpModuleList.Name = "gpModuleList";
            gpModuleList.OptionsItemText.TextToControlDistance = 3;
            gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleList.Size = new System.Drawing.Size(294, 634);
            gpModuleList.Text = "模組列表";
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = moduleTreeList;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem3.Size = new System.Drawing.Size(288, 597);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.Location = new System.Drawing.Point(294, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new System.Drawing.Size(12, 634);
            // 
            // splitterItem3
            // 
            splitterItem3.AllowHotTrack = true;
            splitterItem3.Location = new System.Drawing.Point(781, 0);
            splitterItem3.Name = "splitterItem3";
            splitterItem3.Size = new System.Drawing.Size(12, 408);
            // 
            // splitterItem4
            // 
            splitterItem4.AllowHotTrack = true;
            splitterItem4.Location = new System.Drawing.Point(306, 408);
            splitterItem4.Name = "splitterItem4";
            splitterItem4.Size = new System.Drawing.Size(936, 12);
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            // 
            // splashScreenManager1
            // 
            splashScreenManager1.ClosingDelay = 500;
            // 
            // OfflineModuleBarManager
            // 
            OfflineModuleBarManager.DockControls.Add(barDockControlTop);
            OfflineModuleBarManager.DockControls.Add(barDockControlBottom);
            OfflineModuleBarManager.DockControls.Add(barDockControlLeft);
            OfflineModuleBarManager.DockControls.Add(barDockControlRight);
            OfflineModuleBarManager.Form = this;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = OfflineModuleBarManager;
            barDockControlTop.Size = new System.Drawing.Size(1242, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 634);
            barDockControlBottom.Manager = OfflineModuleBarManager;
            barDockControlBottom.Size = new System.Drawing.Size(1242, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = OfflineModuleBarManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 634);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1242, 0);
            barDockControlRight.Manager = OfflineModuleBarManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 634);
            // 
            // OfflineModulePopupMenu
            // 
            OfflineModulePopupMenu.Manager = OfflineModuleBarManager;
            OfflineModulePopupMenu.Name = "OfflineModulePopupMenu";
            // 
            // UcGXSeriesOnlineArticle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Margin = new System.Windows.Forms.Padding(2);
            Name = "UcGXSeriesOnlineArticle";
            Size = new System.Drawing.Size(1242, 634);
            Load += ucGXSeriesOnlineArticlePlus_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)moduleTreeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)dc_ModulePlan).EndInit();
            ((System.ComponentModel.ISupportInitialize)uploadLog1).EndInit();
            ((System.ComponentModel.ISupportInitialize)LogView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)svgImageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleSetting).EndInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleConfiguration).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)gpLog).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)gpModuleList).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)OfflineModuleBarManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)OfflineModulePopupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
