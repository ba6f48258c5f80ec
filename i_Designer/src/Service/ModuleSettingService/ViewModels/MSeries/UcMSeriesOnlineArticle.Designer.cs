namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    partial class UcMSeriesOnlineArticle
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            tColModubleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            tcolModbusID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            dc_ModulePlan = new DiagramControlEx();
            uploadLog1 = new DevExpress.XtraGrid.GridControl();
            LogView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colOID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colicon1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLogTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colLogLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(components);
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            gpModuleSetting = new DevExpress.XtraLayout.LayoutControlGroup();
            gpModuleConfiguration = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            gpLog = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            gpModuleList = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            splitterItem4 = new DevExpress.XtraLayout.SplitterItem();
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Service.OtherService.ViewModels.WaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            ((System.Windows.Forms.Control)layoutControl1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)moduleTreeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dc_ModulePlan).BeginInit();
            ((System.ComponentModel.ISupportInitialize)uploadLog1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LogView1).BeginInit();
            SuspendLayout();
            // layoutControl1
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(moduleTreeList);
            layoutControl1.Controls.Add(dc_ModulePlan);
            layoutControl1.Controls.Add(uploadLog1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroup2, layoutControlGroup8 });
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1242, 634);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // moduleTreeList
            moduleTreeList.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Red;
            moduleTreeList.Appearance.FocusedRow.Options.UseBorderColor = true;
            moduleTreeList.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Red;
            moduleTreeList.Appearance.SelectedRow.Options.UseBorderColor = true;
            moduleTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            moduleTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { tColModubleName, tcolModbusID });
            moduleTreeList.Location = new System.Drawing.Point(3, 34);
            moduleTreeList.Name = "moduleTreeList";
            moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            moduleTreeList.OptionsMenu.EnableNodeMenu = false;
            moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            moduleTreeList.Size = new System.Drawing.Size(288, 597);
            moduleTreeList.TabIndex = 6;
            moduleTreeList.FocusedNodeChanged += moduleTreeList_FocusedNodeChanged;
            // tColModubleName
            tColModubleName.Caption = "模組";
            tColModubleName.FieldName = "Name";
            tColModubleName.Name = "tColModubleName";
            tColModubleName.OptionsColumn.AllowEdit = false;
            tColModubleName.OptionsColumn.AllowMove = false;
            tColModubleName.OptionsColumn.AllowSort = false;
            tColModubleName.OptionsColumn.ReadOnly = true;
            tColModubleName.Visible = true;
            tColModubleName.VisibleIndex = 0;
            tColModubleName.Width = 168;
            // tcolModbusID
            tcolModbusID.Caption = "站號";
            tcolModbusID.FieldName = "ModbusID";
            tcolModbusID.Name = "tcolModbusID";
            tcolModbusID.OptionsColumn.AllowEdit = false;
            tcolModbusID.OptionsColumn.AllowMove = false;
            tcolModbusID.OptionsColumn.AllowSort = false;
            tcolModbusID.OptionsColumn.ReadOnly = true;
            tcolModbusID.Visible = true;
            tcolModbusID.VisibleIndex = 1;
            tcolModbusID.Width = 80;
            // dc_ModulePlan
            dc_ModulePlan.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            dc_ModulePlan.Location = new System.Drawing.Point(309, 34);
            dc_ModulePlan.Name = "dc_ModulePlan";
            // dc_ModulePlan.OptionsBehavior
            dc_ModulePlan.OptionsBehavior.AllowMiddleButtonDrag = false;
            dc_ModulePlan.OptionsBehavior.EnableProportionalResizing = false;
            dc_ModulePlan.OptionsBehavior.ScrollMode = DevExpress.Diagram.Core.DiagramScrollMode.Content;
            dc_ModulePlan.OptionsBehavior.SelectedStencils = new DevExpress.Diagram.Core.StencilCollection(new string[] { "BasicShapes", "BasicFlowchartShapes" });
            dc_ModulePlan.OptionsBehavior.SelectionMode = DevExpress.Diagram.Core.SelectionMode.None;
            dc_ModulePlan.OptionsBehavior.ShowQuickShapes = false;
            dc_ModulePlan.OptionsBehavior.SnapToGrid = false;
            dc_ModulePlan.OptionsBehavior.SnapToItems = false;
            // dc_ModulePlan.OptionsConnector
            dc_ModulePlan.OptionsConnector.LineJumpPlacement = DevExpress.Diagram.Core.LineJumpPlacement.None;
            dc_ModulePlan.OptionsConnector.LineJumpStyle = null;
            // dc_ModulePlan.OptionsProtection
            dc_ModulePlan.OptionsProtection.AllowCopyItems = false;
            dc_ModulePlan.OptionsProtection.AllowResizeItems = false;
            dc_ModulePlan.OptionsProtection.IsReadOnly = true;
            // dc_ModulePlan.OptionsView
            dc_ModulePlan.OptionsView.CanvasSizeMode = DevExpress.Diagram.Core.CanvasSizeMode.Fill;
            dc_ModulePlan.OptionsView.MaxZoomFactor = 2F;
            dc_ModulePlan.OptionsView.MinZoomFactor = 0.5F;
            dc_ModulePlan.OptionsView.PageSize = new System.Drawing.SizeF(833F, 282F);
            dc_ModulePlan.OptionsView.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            dc_ModulePlan.OptionsView.PropertiesPanelVisibility = DevExpress.Diagram.Core.PropertiesPanelVisibility.Closed;
            dc_ModulePlan.OptionsView.ShowGrid = false;
            dc_ModulePlan.OptionsView.ShowPageBreaks = false;
            dc_ModulePlan.OptionsView.ShowRulers = false;
            dc_ModulePlan.Size = new System.Drawing.Size(469, 388);
            dc_ModulePlan.StyleController = layoutControl1;
            dc_ModulePlan.TabIndex = 5;
            dc_ModulePlan.Text = "diagramControl1";
            dc_ModulePlan.SelectionChanged += ModulePlan_SelectionChanged;
            dc_ModulePlan.ZoomFactorChanged += ModulePlan_ZoomFactorChanged;
            dc_ModulePlan.SizeChanged += ModulePlan_SizeChanged;
            // uploadLog1
            uploadLog1.Location = new System.Drawing.Point(309, 471);
            uploadLog1.MainView = LogView1;
            uploadLog1.Name = "uploadLog1";
            uploadLog1.Size = new System.Drawing.Size(930, 160);
            uploadLog1.TabIndex = 10;
            uploadLog1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { LogView1 });
            // LogView1
            LogView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            LogView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colOID1, colicon1, colLogTime1, colLogLevel1 });
            LogView1.DetailHeight = 391;
            LogView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            LogView1.GridControl = uploadLog1;
            LogView1.Images = svgImageCollection1;
            LogView1.Name = "LogView1";
            LogView1.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            LogView1.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            LogView1.OptionsMenu.EnableColumnMenu = false;
            LogView1.OptionsNavigation.AutoFocusNewRow = true;
            LogView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            LogView1.OptionsSelection.MultiSelect = true;
            LogView1.OptionsView.ShowGroupPanel = false;
            LogView1.OptionsView.BestFitMaxRowCount = -1;
            LogView1.OptionsView.RowAutoHeight = true;
            LogView1.OptionsView.ColumnAutoWidth = true;
            LogView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colOID1, DevExpress.Data.ColumnSortOrder.Ascending) });
            // colOID1
            colOID1.Caption = "OID";
            colOID1.FieldName = "OID";
            colOID1.Name = "colOID1";
            colOID1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colOID1.OptionsColumn.FixedWidth = true;
            colOID1.Width = 83;
            // colicon1
            colicon1.AppearanceHeader.Options.UseTextOptions = true;
            colicon1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            colicon1.Caption = " ";
            colicon1.FieldName = "LogLevel";
            colicon1.Name = "colicon1";
            colicon1.OptionsColumn.AllowEdit = false;
            colicon1.OptionsColumn.AllowFocus = false;
            colicon1.OptionsColumn.AllowMove = false;
            colicon1.OptionsColumn.AllowShowHide = false;
            colicon1.OptionsColumn.AllowSize = false;
            colicon1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colicon1.Visible = true;
            colicon1.VisibleIndex = 0;
            colicon1.Width = 60;
            // colLogTime1
            colLogTime1.Caption = "時間";
            colLogTime1.FieldName = "LogTime";
            colLogTime1.Name = "colLogTime1";
            colLogTime1.OptionsColumn.AllowEdit = false;
            colLogTime1.OptionsColumn.AllowFocus = false;
            colLogTime1.OptionsColumn.AllowMove = false;
            colLogTime1.OptionsColumn.AllowShowHide = false;
            colLogTime1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colLogTime1.Visible = true;
            colLogTime1.VisibleIndex = 1;
            colLogTime1.Width = 200;
            // colLogLevel1
            colLogLevel1.Caption = "描述";
            colLogLevel1.FieldName = "Content";
            colLogLevel1.Name = "colLogLevel1";
            colLogLevel1.OptionsColumn.AllowEdit = false;
            colLogLevel1.OptionsColumn.AllowFocus = false;
            colLogLevel1.OptionsColumn.AllowMove = false;
            colLogLevel1.OptionsColumn.AllowShowHide = false;
            colLogLevel1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colLogLevel1.Visible = true;
            colLogLevel1.VisibleIndex = 2;
            colLogLevel1.Width = 663;
            // svgImageCollection1
            svgImageCollection1.Add("actions_checkcircled", "image://svgimages/icon builder/actions_checkcircled.svg");
            svgImageCollection1.Add("warning", "image://svgimages/status/warning.svg");
            svgImageCollection1.Add("actions_deletecircled", "image://svgimages/icon builder/actions_deletecircled.svg");
            // layoutControlGroup2
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(223, 319);
            // layoutControlItem1
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextSize = new System.Drawing.Size(135, 19);
            // layoutControlGroup8
            layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5 });
            layoutControlGroup8.Location = new System.Drawing.Point(0, 306);
            layoutControlGroup8.Name = "layoutControlGroup8";
            layoutControlGroup8.OptionsItemText.TextToControlDistance = 3;
            layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup8.Size = new System.Drawing.Size(956, 255);
            layoutControlGroup8.Text = "日誌資訊";
            // layoutControlItem5
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextSize = new System.Drawing.Size(135, 19);
            // layoutControlGroup1
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { gpModuleSetting, gpModuleConfiguration, gpLog, gpModuleList, splitterItem1, splitterItem3, splitterItem4 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new System.Drawing.Size(1242, 634);
            layoutControlGroup1.TextVisible = false;
            // gpModuleSetting
            gpModuleSetting.Location = new System.Drawing.Point(793, 0);
            gpModuleSetting.Name = "gpModuleSetting";
            gpModuleSetting.OptionsItemText.TextToControlDistance = 3;
            gpModuleSetting.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleSetting.Size = new System.Drawing.Size(449, 425);
            gpModuleSetting.Text = "模組參數設定";
            // gpModuleConfiguration
            gpModuleConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2 });
            gpModuleConfiguration.Location = new System.Drawing.Point(306, 0);
            gpModuleConfiguration.Name = "gpModuleConfiguration";
            gpModuleConfiguration.OptionsItemText.TextToControlDistance = 3;
            gpModuleConfiguration.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleConfiguration.Size = new System.Drawing.Size(475, 425);
            gpModuleConfiguration.Text = "模組規劃";
            // layoutControlItem2
            layoutControlItem2.Control = dc_ModulePlan;
            layoutControlItem2.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem2.Size = new System.Drawing.Size(469, 388);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // gpLog
            gpLog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem4 });
            gpLog.Location = new System.Drawing.Point(306, 437);
            gpLog.Name = "gpLog";
            gpLog.OptionsItemText.TextToControlDistance = 3;
            gpLog.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpLog.Size = new System.Drawing.Size(936, 197);
            gpLog.Text = "日誌資訊";
            // layoutControlItem4
            layoutControlItem4.Control = uploadLog1;
            layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem4.Size = new System.Drawing.Size(930, 160);
            layoutControlItem4.Text = "layoutControlItem5";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // gpModuleList
            gpModuleList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem3 });
            gpModuleList.Location = new System.Drawing.Point(0, 0);
            gpModuleList.Name = "gpModuleList";
            gpModuleList.OptionsItemText.TextToControlDistance = 3;
            gpModuleList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            gpModuleList.Size = new System.Drawing.Size(294, 634);
            gpModuleList.Text = "模組列表";
            // layoutControlItem3
            layoutControlItem3.Control = moduleTreeList;
            layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem3.Size = new System.Drawing.Size(288, 597);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // splitterItem1
            splitterItem1.AllowHotTrack = true;
            splitterItem1.Location = new System.Drawing.Point(294, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new System.Drawing.Size(12, 634);
            // splitterItem3
            splitterItem3.AllowHotTrack = true;
            splitterItem3.Location = new System.Drawing.Point(781, 0);
            splitterItem3.Name = "splitterItem3";
            splitterItem3.Size = new System.Drawing.Size(12, 425);
            // splitterItem4
            splitterItem4.AllowHotTrack = true;
            splitterItem4.Location = new System.Drawing.Point(306, 425);
            splitterItem4.Name = "splitterItem4";
            splitterItem4.Size = new System.Drawing.Size(936, 12);
            // splashScreenManager1
            splashScreenManager1.ClosingDelay = 500;
            // UcMSeriesOnlineArticle
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "UcMSeriesOnlineArticle";
            Size = new System.Drawing.Size(1242, 634);
            Load += ucMSeriesOnlineArticlePlus_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            ((System.Windows.Forms.Control)layoutControl1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)moduleTreeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)dc_ModulePlan).EndInit();
            ((System.ComponentModel.ISupportInitialize)uploadLog1).EndInit();
            ((System.ComponentModel.ISupportInitialize)LogView1).EndInit();
            ResumeLayout(false);
        }
    }
}
