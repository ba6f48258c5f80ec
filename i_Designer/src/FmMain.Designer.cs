namespace i_Designer
{
	public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmMain));
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions6 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions7 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions8 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
			this.toolbarFormManager = new DevExpress.XtraBars.ToolbarForm.ToolbarFormManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.iStatus = new DevExpress.XtraBars.BarStaticItem();
			this.bar_Progress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemSearchControl1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
			this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.popMenu_ChangeSeries = new DevExpress.XtraBars.PopupMenu(this.components);
			this.chx_MSeries = new DevExpress.XtraBars.BarCheckItem();
			this.chx_CSeries = new DevExpress.XtraBars.BarCheckItem();
			this.chx_NemoSeries = new DevExpress.XtraBars.BarCheckItem();
			this.chx_GXSeries = new DevExpress.XtraBars.BarCheckItem();
			this.btn_About = new DevExpress.XtraBars.BarButtonItem();
			this.btn_Language = new DevExpress.XtraBars.BarSubItem();
			this.chx_TraditionalChinese = new DevExpress.XtraBars.BarCheckItem();
			this.chx_SimplifiedChinese = new DevExpress.XtraBars.BarCheckItem();
			this.chx_English = new DevExpress.XtraBars.BarCheckItem();
			this.btn_Engineering_Mode = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSingleModuleSettingImport = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSingleModuleSettingExport = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineAllModuleSettingImport = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineAllModuleSettingExport = new DevExpress.XtraBars.BarButtonItem();
			this.btn_NewProject = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OpenProject = new DevExpress.XtraBars.BarButtonItem();
			this.btn_SaveProject = new DevExpress.XtraBars.BarButtonItem();
			this.btn_SaveAsProject = new DevExpress.XtraBars.BarButtonItem();
			this.btn_ProjectSubModuleManager = new DevExpress.XtraBars.BarButtonItem();
			this.btn_ProjectTagInformation = new DevExpress.XtraBars.BarButtonItem();
			this.btn_ProjectConfigurationFileDownload = new DevExpress.XtraBars.BarButtonItem();
			this.btn_ProjectExportEDSFile = new DevExpress.XtraBars.BarButtonItem();
			this.btn_DownloadSingle = new DevExpress.XtraBars.BarButtonItem();
			this.btn_DownloadAll = new DevExpress.XtraBars.BarButtonItem();
			this.btn_UploadSingle = new DevExpress.XtraBars.BarButtonItem();
			this.btn_UploadAll = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineCommMode = new DevExpress.XtraBars.BarButtonItem();
			this.popMenu_CommMode = new DevExpress.XtraBars.PopupMenu(this.components);
			this.chx_ConnectAuto = new DevExpress.XtraBars.BarCheckItem();
			this.chx_ConnectCustom = new DevExpress.XtraBars.BarCheckItem();
			this.btn_OnlineCommInfo = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineConnect = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineDisConnect = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSystemON = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSystemOFF = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineAddressing = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSearch = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineUpload = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineUploadAll = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineReload = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineFactoryReset = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineIO = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineFirmwareDetect = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineFirmwareUpdate = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineExportEDSFile = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineSubModuleManager = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineMonitor = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineTagInformation = new DevExpress.XtraBars.BarButtonItem();
			this.btn_OnlineConfigurationFileDownload = new DevExpress.XtraBars.BarButtonItem();
			this.rp_OnlineSetting = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpg_Communication = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg_Adjustment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg_OtherFunction = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg_ConfigTransfer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rp_OfflineProject = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.rpg_FileManager = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.rpg_ProjectManager = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.btn_About_I_Designer = new DevExpress.XtraBars.BarButtonItem();
			this.btn_Authorization_Management = new DevExpress.XtraBars.BarButtonItem();
			this.btn_Change_Language = new DevExpress.XtraBars.BarButtonItem();
			this.chx_Dynamic = new DevExpress.XtraBars.BarCheckItem();
			this.chx_Static = new DevExpress.XtraBars.BarCheckItem();
			this.pan_Article = new DevExpress.XtraEditors.PanelControl();
			this.flyoutPanel1 = new DevExpress.Utils.FlyoutPanel();
			this.flyoutPanelControl1 = new DevExpress.Utils.FlyoutPanelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.bw_CSeriesOnline = new System.ComponentModel.BackgroundWorker();
			this.bw_MSeriesOnline = new System.ComponentModel.BackgroundWorker();
			this.bw_NemoSeriesOnline = new System.ComponentModel.BackgroundWorker();
			this.bw_GXSeriesOnline = new System.ComponentModel.BackgroundWorker();
			this.repositoryItemRibbonSearchEdit2 = new DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit();
			this.repositoryItemRibbonSearchEdit3 = new DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit();
			this.repositoryItemRibbonSearchEdit4 = new DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit();
			this.repositoryItemRibbonSearchEdit5 = new DevExpress.XtraBars.Ribbon.Internal.RepositoryItemRibbonSearchEdit();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.toolbarFormManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popMenu_ChangeSeries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popMenu_CommMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pan_Article)).BeginInit();
			this.pan_Article.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flyoutPanel1)).BeginInit();
			this.flyoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl1)).BeginInit();
			this.flyoutPanelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit5)).BeginInit();
			this.SuspendLayout();
			// 
			// toolbarFormManager
			// 
			this.toolbarFormManager.AllowCustomization = false;
			this.toolbarFormManager.AllowQuickCustomization = false;
			this.toolbarFormManager.AllowShowToolbarsPopup = false;
			this.toolbarFormManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.toolbarFormManager.DockControls.Add(this.barDockControlTop);
			this.toolbarFormManager.DockControls.Add(this.barDockControlBottom);
			this.toolbarFormManager.DockControls.Add(this.barDockControlLeft);
			this.toolbarFormManager.DockControls.Add(this.barDockControlRight);
			this.toolbarFormManager.Form = this;
			this.toolbarFormManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iStatus,
            this.bar_Progress});
			this.toolbarFormManager.MaxItemId = 16;
			this.toolbarFormManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSearchControl1,
            this.repositoryItemProgressBar1});
			this.toolbarFormManager.StatusBar = this.bar1;
			// 
			// bar1
			// 
			this.bar1.BarName = "StatusBar";
			this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar1.HideWhenMerging = DevExpress.Utils.DefaultBoolean.False;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_Progress)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.DrawSizeGrip = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "StatusBar";
			// 
			// iStatus
			// 
			this.iStatus.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.iStatus.Caption = "狀態";
			this.iStatus.Id = 1;
			this.iStatus.Name = "iStatus";
			// 
			// bar_Progress
			// 
			this.bar_Progress.Edit = this.repositoryItemProgressBar1;
			this.bar_Progress.EditWidth = 500;
			this.bar_Progress.AutoFillWidth = true;
			this.bar_Progress.Id = 15;
			this.bar_Progress.Name = "bar_Progress";
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Appearance.ForeColor = System.Drawing.Color.White;
			this.repositoryItemProgressBar1.Appearance.ForeColor2 = System.Drawing.Color.White;
			this.repositoryItemProgressBar1.LookAndFeel.SkinMaskColor = System.Drawing.Color.DimGray;
			this.repositoryItemProgressBar1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.DimGray;
			this.repositoryItemProgressBar1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			this.repositoryItemProgressBar1.ShowTitle = true;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.toolbarFormManager;
			this.barDockControlTop.Margin = new System.Windows.Forms.Padding(6);
			this.barDockControlTop.Size = new System.Drawing.Size(971, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 521);
			this.barDockControlBottom.Manager = this.toolbarFormManager;
			this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(6);
			this.barDockControlBottom.Size = new System.Drawing.Size(971, 30);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.toolbarFormManager;
			this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(6);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 521);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(971, 0);
			this.barDockControlRight.Manager = this.toolbarFormManager;
			this.barDockControlRight.Margin = new System.Windows.Forms.Padding(6);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 521);
			// 
			// repositoryItemSearchControl1
			// 
			this.repositoryItemSearchControl1.AutoHeight = false;
			this.repositoryItemSearchControl1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
			this.repositoryItemSearchControl1.Name = "repositoryItemSearchControl1";
			// 
			// ribbonControl
			// 
			this.ribbonControl.AllowDrop = true;
			this.ribbonControl.AllowMinimizeRibbon = false;
			this.ribbonControl.ApplicationButtonDropDownControl = this.popMenu_ChangeSeries;
			this.ribbonControl.CaptionBarItemLinks.Add(this.btn_About);
			this.ribbonControl.CaptionBarItemLinks.Add(this.btn_Language);
			this.ribbonControl.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(75, 77, 75, 77);
			this.ribbonControl.ExpandCollapseItem.Id = 0;
			this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btn_About,
            this.btn_Language,
            this.ribbonControl.ExpandCollapseItem,
            this.btn_Engineering_Mode,
            this.chx_TraditionalChinese,
            this.chx_SimplifiedChinese,
            this.chx_English,
            this.btn_OnlineSingleModuleSettingImport,
            this.btn_OnlineSingleModuleSettingExport,
            this.btn_OnlineAllModuleSettingImport,
            this.btn_OnlineAllModuleSettingExport,
            this.btn_NewProject,
            this.btn_OpenProject,
            this.btn_SaveProject,
            this.btn_SaveAsProject,
            this.btn_ProjectSubModuleManager,
            this.btn_ProjectTagInformation,
            this.btn_ProjectConfigurationFileDownload,
            this.btn_ProjectExportEDSFile,
            this.btn_DownloadSingle,
            this.btn_DownloadAll,
            this.btn_UploadSingle,
            this.btn_UploadAll,
            this.btn_OnlineCommMode,
            this.btn_OnlineCommInfo,
            this.btn_OnlineConnect,
            this.btn_OnlineDisConnect,
            this.btn_OnlineSystemON,
            this.btn_OnlineSystemOFF,
            this.btn_OnlineAddressing,
            this.btn_OnlineSearch,
            this.btn_OnlineUpload,
            this.btn_OnlineUploadAll,
            this.btn_OnlineReload,
            this.btn_OnlineFactoryReset,
            this.btn_OnlineIO,
            this.btn_OnlineFirmwareDetect,
            this.btn_OnlineFirmwareUpdate,
            this.btn_OnlineExportEDSFile,
            this.btn_OnlineSubModuleManager,
            this.btn_OnlineMonitor,
            this.btn_OnlineTagInformation,
            this.btn_OnlineConfigurationFileDownload,
            this.chx_MSeries,
            this.chx_CSeries,
            this.chx_NemoSeries,
            this.chx_GXSeries,
            this.chx_ConnectAuto,
            this.chx_ConnectCustom});
			this.ribbonControl.Location = new System.Drawing.Point(0, 0);
			this.ribbonControl.Margin = new System.Windows.Forms.Padding(14, 11, 14, 11);
			this.ribbonControl.MaxItemId = 217;
			this.ribbonControl.Name = "ribbonControl";
			this.ribbonControl.OptionsMenuMinWidth = 828;
			this.ribbonControl.PageHeaderItemLinks.Add(this.btn_Engineering_Mode);
			this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rp_OnlineSetting,
            this.rp_OfflineProject});
			this.ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl.Size = new System.Drawing.Size(971, 210);
			this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			this.ribbonControl.SelectedPageChanging += new DevExpress.XtraBars.Ribbon.RibbonPageChangingEventHandler(this.RibbonControl_SelectedPageChanging);
			this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.RibbonControl_SelectedPageChanged);
			// 
			// popMenu_ChangeSeries
			// 
			this.popMenu_ChangeSeries.ItemLinks.Add(this.chx_MSeries);
			this.popMenu_ChangeSeries.ItemLinks.Add(this.chx_CSeries);
			this.popMenu_ChangeSeries.ItemLinks.Add(this.chx_NemoSeries);
			this.popMenu_ChangeSeries.ItemLinks.Add(this.chx_GXSeries);
			this.popMenu_ChangeSeries.Name = "popMenu_ChangeSeries";
			this.popMenu_ChangeSeries.Ribbon = this.ribbonControl;
			// 
			// chx_MSeries
			// 
			this.chx_MSeries.Caption = "M系列";
			this.chx_MSeries.Id = 211;
			this.chx_MSeries.Name = "chx_MSeries";
			this.chx_MSeries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeSeries_ItemClick);
			// 
			// chx_CSeries
			// 
			this.chx_CSeries.Caption = "C系列";
			this.chx_CSeries.Id = 212;
			this.chx_CSeries.Name = "chx_CSeries";
			this.chx_CSeries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeSeries_ItemClick);
			// 
			// chx_NemoSeries
			// 
			this.chx_NemoSeries.Caption = "Nemo系列";
			this.chx_NemoSeries.Id = 213;
			this.chx_NemoSeries.Name = "chx_NemoSeries";
			this.chx_NemoSeries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeSeries_ItemClick);
			// 
			// chx_GXSeries
			// 
			this.chx_GXSeries.Caption = "GX系列";
			this.chx_GXSeries.Id = 214;
			this.chx_GXSeries.Name = "chx_GXSeries";
			this.chx_GXSeries.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeSeries_ItemClick);
			// 
			// btn_About
			// 
			this.btn_About.Caption = "About";
			this.btn_About.Id = 157;
			this.btn_About.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_About.ImageOptions.SvgImage")));
			this.btn_About.Name = "btn_About";
			this.btn_About.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_About_ItemClick);
			// 
			// btn_Language
			// 
			this.btn_Language.Caption = "Switch Language";
			this.btn_Language.Id = 162;
			this.btn_Language.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Language.ImageOptions.SvgImage")));
			this.btn_Language.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chx_TraditionalChinese),
            new DevExpress.XtraBars.LinkPersistInfo(this.chx_SimplifiedChinese),
            new DevExpress.XtraBars.LinkPersistInfo(this.chx_English)});
			this.btn_Language.Name = "btn_Language";
			// 
			// chx_TraditionalChinese
			// 
			this.chx_TraditionalChinese.Caption = "繁體中文";
			this.chx_TraditionalChinese.Id = 166;
			this.chx_TraditionalChinese.Name = "chx_TraditionalChinese";
			this.chx_TraditionalChinese.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeLanguage_ItemClick);
			// 
			// chx_SimplifiedChinese
			// 
			this.chx_SimplifiedChinese.Caption = "简体中文";
			this.chx_SimplifiedChinese.Id = 167;
			this.chx_SimplifiedChinese.Name = "chx_SimplifiedChinese";
			this.chx_SimplifiedChinese.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeLanguage_ItemClick);
			// 
			// chx_English
			// 
			this.chx_English.Caption = "English";
			this.chx_English.Id = 168;
			this.chx_English.Name = "chx_English";
			this.chx_English.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeLanguage_ItemClick);
			// 
			// btn_Engineering_Mode
			// 
			this.btn_Engineering_Mode.Caption = "開發人員選項";
			this.btn_Engineering_Mode.Id = 135;
			this.btn_Engineering_Mode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Engineering_Mode.ImageOptions.SvgImage")));
			this.btn_Engineering_Mode.Name = "btn_Engineering_Mode";
			this.btn_Engineering_Mode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// btn_OnlineSingleModuleSettingImport
			// 
			this.btn_OnlineSingleModuleSettingImport.Caption = "單片參數匯入";
			this.btn_OnlineSingleModuleSettingImport.Id = 204;
			this.btn_OnlineSingleModuleSettingImport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSingleModuleSettingImport.ImageOptions.SvgImage")));
			this.btn_OnlineSingleModuleSettingImport.Name = "btn_OnlineSingleModuleSettingImport";
			this.btn_OnlineSingleModuleSettingImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_OnlineSingleModuleSettingsImport_ItemClick);
			// 
			// btn_OnlineSingleModuleSettingExport
			// 
			this.btn_OnlineSingleModuleSettingExport.Caption = "單片參數匯出";
			this.btn_OnlineSingleModuleSettingExport.Id = 205;
			this.btn_OnlineSingleModuleSettingExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSingleModuleSettingExport.ImageOptions.SvgImage")));
			this.btn_OnlineSingleModuleSettingExport.Name = "btn_OnlineSingleModuleSettingExport";
			this.btn_OnlineSingleModuleSettingExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_OnlineSingleModuleSettingExport_ItemClick);
			// 
			// btn_OnlineAllModuleSettingImport
			// 
			this.btn_OnlineAllModuleSettingImport.Caption = "全部參數匯入";
			this.btn_OnlineAllModuleSettingImport.Id = 206;
			this.btn_OnlineAllModuleSettingImport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineAllModuleSettingImport.ImageOptions.SvgImage")));
			this.btn_OnlineAllModuleSettingImport.Name = "btn_OnlineAllModuleSettingImport";
			this.btn_OnlineAllModuleSettingImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_OnlineAllModuleSettingsImport_ItemClick);
			// 
			// btn_OnlineAllModuleSettingExport
			// 
			this.btn_OnlineAllModuleSettingExport.Caption = "全部參數匯出";
			this.btn_OnlineAllModuleSettingExport.Id = 207;
			this.btn_OnlineAllModuleSettingExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineAllModuleSettingExport.ImageOptions.SvgImage")));
			this.btn_OnlineAllModuleSettingExport.Name = "btn_OnlineAllModuleSettingExport";
			this.btn_OnlineAllModuleSettingExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_OnlineAllModuleSettingsExport_ItemClick);
			// 
			// btn_NewProject
			// 
			this.btn_NewProject.Caption = "新專案";
			this.btn_NewProject.Id = 158;
			this.btn_NewProject.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_NewProject.ImageOptions.SvgImage")));
			this.btn_NewProject.Name = "btn_NewProject";
			this.btn_NewProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_NewProject_ItemClick);
			// 
			// btn_OpenProject
			// 
			this.btn_OpenProject.Caption = "開啟專案";
			this.btn_OpenProject.Id = 159;
			this.btn_OpenProject.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OpenProject.ImageOptions.SvgImage")));
			this.btn_OpenProject.Name = "btn_OpenProject";
			this.btn_OpenProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OpenProject_ItemClick);
			// 
			// btn_SaveProject
			// 
			this.btn_SaveProject.Caption = "儲存專案";
			this.btn_SaveProject.Id = 160;
			this.btn_SaveProject.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_SaveProject.ImageOptions.SvgImage")));
			this.btn_SaveProject.Name = "btn_SaveProject";
			this.btn_SaveProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_SaveProject_ItemClick);
			// 
			// btn_SaveAsProject
			// 
			this.btn_SaveAsProject.Caption = "另存專案";
			this.btn_SaveAsProject.Id = 161;
			this.btn_SaveAsProject.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_SaveAsProject.ImageOptions.SvgImage")));
			this.btn_SaveAsProject.Name = "btn_SaveAsProject";
			this.btn_SaveAsProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_SaveAsProject_ItemClick);
			// 
			// btn_ProjectSubModuleManager
			// 
			this.btn_ProjectSubModuleManager.Caption = "虛擬模組管理";
			this.btn_ProjectSubModuleManager.Id = 177;
			this.btn_ProjectSubModuleManager.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_ProjectSubModuleManager.ImageOptions.SvgImage")));
			this.btn_ProjectSubModuleManager.Name = "btn_ProjectSubModuleManager";
			this.btn_ProjectSubModuleManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_VirtualModuleManager_ItemClick);
			// 
			// btn_ProjectTagInformation
			// 
			this.btn_ProjectTagInformation.Caption = "點位資訊";
			this.btn_ProjectTagInformation.Id = 178;
			this.btn_ProjectTagInformation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_ProjectTagInformation.ImageOptions.SvgImage")));
			this.btn_ProjectTagInformation.Name = "btn_ProjectTagInformation";
			this.btn_ProjectTagInformation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_TagInformation_ItemClick);
			// 
			// btn_ProjectConfigurationFileDownload
			// 
			this.btn_ProjectConfigurationFileDownload.Caption = "組態檔下載";
			this.btn_ProjectConfigurationFileDownload.Id = 189;
			this.btn_ProjectConfigurationFileDownload.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_ProjectConfigurationFileDownload.ImageOptions.SvgImage")));
			this.btn_ProjectConfigurationFileDownload.Name = "btn_ProjectConfigurationFileDownload";
			this.btn_ProjectConfigurationFileDownload.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_ProjectConfigurationFileDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineESIFileDownload_ItemClick);
			// 
			// btn_ProjectExportEDSFile
			// 
			this.btn_ProjectExportEDSFile.Caption = "匯出EDS檔案";
			this.btn_ProjectExportEDSFile.Id = 190;
			this.btn_ProjectExportEDSFile.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_ProjectExportEDSFile.ImageOptions.SvgImage")));
			this.btn_ProjectExportEDSFile.Name = "btn_ProjectExportEDSFile";
			this.btn_ProjectExportEDSFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_ProjectExportEDSFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_ExportEDSFile_ItemClick);
			// 
			// btn_DownloadSingle
			// 
			this.btn_DownloadSingle.Caption = "單片下載";
			this.btn_DownloadSingle.Id = 201;
			this.btn_DownloadSingle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_DownloadSingle.ImageOptions.SvgImage")));
			this.btn_DownloadSingle.Name = "btn_DownloadSingle";
			this.btn_DownloadSingle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_DownloadSingle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_DownloadSingle_ItemClick);
			// 
			// btn_DownloadAll
			// 
			this.btn_DownloadAll.Caption = "全部下載";
			this.btn_DownloadAll.Id = 199;
			this.btn_DownloadAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_DownloadAll.ImageOptions.SvgImage")));
			this.btn_DownloadAll.Name = "btn_DownloadAll";
			this.btn_DownloadAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_DownloadAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_DownloadAll_ItemClick);
			// 
			// btn_UploadSingle
			// 
			this.btn_UploadSingle.Caption = "單片上傳";
			this.btn_UploadSingle.Id = 202;
			this.btn_UploadSingle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_UploadSingle.ImageOptions.SvgImage")));
			this.btn_UploadSingle.Name = "btn_UploadSingle";
			this.btn_UploadSingle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// btn_UploadAll
			// 
			this.btn_UploadAll.Caption = "全部上傳";
			this.btn_UploadAll.Id = 198;
			this.btn_UploadAll.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_UploadAll.ImageOptions.SvgImage")));
			this.btn_UploadAll.Name = "btn_UploadAll";
			this.btn_UploadAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_UploadAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_UploadAll_ItemClick);
			// 
			// btn_OnlineCommMode
			// 
			this.btn_OnlineCommMode.ActAsDropDown = true;
			this.btn_OnlineCommMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.btn_OnlineCommMode.Caption = "連線模式";
			this.btn_OnlineCommMode.DropDownControl = this.popMenu_CommMode;
			this.btn_OnlineCommMode.Id = 55;
			this.btn_OnlineCommMode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineCommMode.ImageOptions.SvgImage")));
			this.btn_OnlineCommMode.Name = "btn_OnlineCommMode";
			// 
			// popMenu_CommMode
			// 
			this.popMenu_CommMode.ItemLinks.Add(this.chx_ConnectAuto);
			this.popMenu_CommMode.ItemLinks.Add(this.chx_ConnectCustom);
			this.popMenu_CommMode.Name = "popMenu_CommMode";
			this.popMenu_CommMode.Ribbon = this.ribbonControl;
			// 
			// chx_ConnectAuto
			// 
			this.chx_ConnectAuto.BindableChecked = true;
			this.chx_ConnectAuto.Caption = "ConnectAuto";
			this.chx_ConnectAuto.Checked = true;
			this.chx_ConnectAuto.GroupIndex = 1;
			this.chx_ConnectAuto.Id = 215;
			this.chx_ConnectAuto.Name = "chx_ConnectAuto";
			this.chx_ConnectAuto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chx_ConnectAuto_ItemClick);
			// 
			// chx_ConnectCustom
			// 
			this.chx_ConnectCustom.Caption = "ConnectCustom";
			this.chx_ConnectCustom.GroupIndex = 1;
			this.chx_ConnectCustom.Id = 216;
			this.chx_ConnectCustom.Name = "chx_ConnectCustom";
			this.chx_ConnectCustom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chx_ConnectCustom_ItemClick);
			// 
			// btn_OnlineCommInfo
			// 
			this.btn_OnlineCommInfo.Caption = "連線資訊";
			this.btn_OnlineCommInfo.Id = 42;
			this.btn_OnlineCommInfo.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineCommInfo.ImageOptions.SvgImage")));
			this.btn_OnlineCommInfo.Name = "btn_OnlineCommInfo";
			this.btn_OnlineCommInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_CommInfo_ItemClick);
			// 
			// btn_OnlineConnect
			// 
			this.btn_OnlineConnect.Caption = "連線";
			this.btn_OnlineConnect.Id = 35;
			this.btn_OnlineConnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineConnect.ImageOptions.SvgImage")));
			this.btn_OnlineConnect.Name = "btn_OnlineConnect";
			this.btn_OnlineConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Connect_ItemClick);
			// 
			// btn_OnlineDisConnect
			// 
			this.btn_OnlineDisConnect.Caption = "斷線";
			this.btn_OnlineDisConnect.Id = 51;
			this.btn_OnlineDisConnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineDisConnect.ImageOptions.SvgImage")));
			this.btn_OnlineDisConnect.Name = "btn_OnlineDisConnect";
			this.btn_OnlineDisConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_DisConnect_ItemClick);
			// 
			// btn_OnlineSystemON
			// 
			this.btn_OnlineSystemON.Caption = "系統運行";
			this.btn_OnlineSystemON.Id = 37;
			this.btn_OnlineSystemON.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSystemON.ImageOptions.SvgImage")));
			this.btn_OnlineSystemON.Name = "btn_OnlineSystemON";
			this.btn_OnlineSystemON.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_SystemStart_ItemClick);
			// 
			// btn_OnlineSystemOFF
			// 
			this.btn_OnlineSystemOFF.Caption = "系統停止";
			this.btn_OnlineSystemOFF.Id = 52;
			this.btn_OnlineSystemOFF.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSystemOFF.ImageOptions.SvgImage")));
			this.btn_OnlineSystemOFF.Name = "btn_OnlineSystemOFF";
			this.btn_OnlineSystemOFF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_SystemStop_ItemClick);
			// 
			// btn_OnlineAddressing
			// 
			this.btn_OnlineAddressing.Caption = "自動配站";
			this.btn_OnlineAddressing.Id = 38;
			this.btn_OnlineAddressing.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineAddressing.ImageOptions.SvgImage")));
			this.btn_OnlineAddressing.Name = "btn_OnlineAddressing";
			this.btn_OnlineAddressing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Addressing_ItemClick);
			// 
			// btn_OnlineSearch
			// 
			this.btn_OnlineSearch.Caption = "搜尋";
			this.btn_OnlineSearch.Id = 174;
			this.btn_OnlineSearch.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSearch.ImageOptions.SvgImage")));
			this.btn_OnlineSearch.Name = "btn_OnlineSearch";
			this.btn_OnlineSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineSearch_ItemClick);
			// 
			// btn_OnlineUpload
			// 
			this.btn_OnlineUpload.Caption = "上傳參數";
			this.btn_OnlineUpload.Id = 26;
			this.btn_OnlineUpload.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.SingleUpdate;
			this.btn_OnlineUpload.Name = "btn_OnlineUpload";
			this.btn_OnlineUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Upload_ItemClick);
			// 
			// btn_OnlineUploadAll
			// 
			this.btn_OnlineUploadAll.Caption = "全部上傳";
			this.btn_OnlineUploadAll.Id = 203;
			this.btn_OnlineUploadAll.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.MoreUpdate;
			this.btn_OnlineUploadAll.Name = "btn_OnlineUploadAll";
			this.btn_OnlineUploadAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_UploadAll_ItemClick);
			// 
			// btn_OnlineReload
			// 
			this.btn_OnlineReload.Caption = "重新載入";
			this.btn_OnlineReload.Id = 138;
			this.btn_OnlineReload.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineReload.ImageOptions.SvgImage")));
			this.btn_OnlineReload.Name = "btn_OnlineReload";
			this.btn_OnlineReload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineReload_ItemClick);
			// 
			// btn_OnlineFactoryReset
			// 
			this.btn_OnlineFactoryReset.Caption = "恢復出廠設定";
			this.btn_OnlineFactoryReset.Id = 95;
			this.btn_OnlineFactoryReset.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.reset;
			this.btn_OnlineFactoryReset.Name = "btn_OnlineFactoryReset";
			this.btn_OnlineFactoryReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineFactoryReset_ItemClick);
			// 
			// btn_OnlineIO
			// 
			this.btn_OnlineIO.Caption = "線上I/O";
			this.btn_OnlineIO.Id = 27;
			this.btn_OnlineIO.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineIO.ImageOptions.SvgImage")));
			this.btn_OnlineIO.Name = "btn_OnlineIO";
			this.btn_OnlineIO.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineCheck_ItemClick);
			// 
			// btn_OnlineFirmwareDetect
			// 
			this.btn_OnlineFirmwareDetect.Caption = "檢查更新";
			this.btn_OnlineFirmwareDetect.Id = 75;
			this.btn_OnlineFirmwareDetect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineFirmwareDetect.ImageOptions.SvgImage")));
			this.btn_OnlineFirmwareDetect.Name = "btn_OnlineFirmwareDetect";
			this.btn_OnlineFirmwareDetect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_FirmwareDetect_ItemClick);
			// 
			// btn_OnlineFirmwareUpdate
			// 
			this.btn_OnlineFirmwareUpdate.Caption = "韌體更新";
			this.btn_OnlineFirmwareUpdate.Id = 43;
			this.btn_OnlineFirmwareUpdate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineFirmwareUpdate.ImageOptions.SvgImage")));
			this.btn_OnlineFirmwareUpdate.Name = "btn_OnlineFirmwareUpdate";
			this.btn_OnlineFirmwareUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_FirmwareUpdate_ItemClick);
			// 
			// btn_OnlineExportEDSFile
			// 
			this.btn_OnlineExportEDSFile.Caption = "匯出EDS檔案";
			this.btn_OnlineExportEDSFile.Id = 34;
			this.btn_OnlineExportEDSFile.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.exportas;
			this.btn_OnlineExportEDSFile.Name = "btn_OnlineExportEDSFile";
			this.btn_OnlineExportEDSFile.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_OnlineExportEDSFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_ExportEDSFile_ItemClick);
			// 
			// btn_OnlineSubModuleManager
			// 
			this.btn_OnlineSubModuleManager.Caption = "虛擬模組管理";
			this.btn_OnlineSubModuleManager.Id = 76;
			this.btn_OnlineSubModuleManager.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineSubModuleManager.ImageOptions.SvgImage")));
			this.btn_OnlineSubModuleManager.Name = "btn_OnlineSubModuleManager";
			this.btn_OnlineSubModuleManager.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btn_OnlineSubModuleManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_VirtualModuleManager_ItemClick);
			// 
			// btn_OnlineMonitor
			// 
			this.btn_OnlineMonitor.Caption = "模組監控";
			this.btn_OnlineMonitor.Id = 94;
			this.btn_OnlineMonitor.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.security_visibility;
			this.btn_OnlineMonitor.Name = "btn_OnlineMonitor";
			this.btn_OnlineMonitor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Monitor_ItemClick);
			// 
			// btn_OnlineTagInformation
			// 
			this.btn_OnlineTagInformation.Caption = "點位資訊";
			this.btn_OnlineTagInformation.Id = 29;
			this.btn_OnlineTagInformation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_OnlineTagInformation.ImageOptions.SvgImage")));
			this.btn_OnlineTagInformation.Name = "btn_OnlineTagInformation";
			this.btn_OnlineTagInformation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_TagInformation_ItemClick);
			// 
			// btn_OnlineConfigurationFileDownload
			// 
			this.btn_OnlineConfigurationFileDownload.Caption = "組態檔下載";
			this.btn_OnlineConfigurationFileDownload.Id = 112;
			this.btn_OnlineConfigurationFileDownload.ImageOptions.SvgImage = global::i_Designer.Properties.Resources.actions_arrow2down;
			this.btn_OnlineConfigurationFileDownload.Name = "btn_OnlineConfigurationFileDownload";
			this.btn_OnlineConfigurationFileDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_OnlineESIFileDownload_ItemClick);
			// 
			// rp_OnlineSetting
			// 
			this.rp_OnlineSetting.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_Communication,
            this.rpg_Adjustment,
            this.rpg_OtherFunction,
            this.rpg_ConfigTransfer});
			this.rp_OnlineSetting.Name = "rp_OnlineSetting";
			this.rp_OnlineSetting.Text = "線上設置";
			// 
			// rpg_Communication
			// 
			this.rpg_Communication.ItemLinks.Add(this.btn_OnlineCommMode);
			this.rpg_Communication.ItemLinks.Add(this.btn_OnlineCommInfo);
			this.rpg_Communication.ItemLinks.Add(this.btn_OnlineConnect);
			this.rpg_Communication.ItemLinks.Add(this.btn_OnlineDisConnect);
			this.rpg_Communication.Name = "rpg_Communication";
			this.rpg_Communication.Text = "通訊";
			// 
			// rpg_Adjustment
			// 
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineSystemON);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineSystemOFF);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineAddressing);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineSearch);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineUpload);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineUploadAll);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineReload);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineIO);
			this.rpg_Adjustment.ItemLinks.Add(this.btn_OnlineFactoryReset);
			this.rpg_Adjustment.Name = "rpg_Adjustment";
			this.rpg_Adjustment.Text = "調校";
			// 
			// rpg_OtherFunction
			// 
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineFirmwareDetect);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineFirmwareUpdate);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineExportEDSFile);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineSubModuleManager);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineMonitor);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineTagInformation);
			this.rpg_OtherFunction.ItemLinks.Add(this.btn_OnlineConfigurationFileDownload);
			this.rpg_OtherFunction.Name = "rpg_OtherFunction";
			// 
			// rpg_ConfigTransfer
			// 
			this.rpg_ConfigTransfer.ItemLinks.Add(this.btn_OnlineSingleModuleSettingImport);
			this.rpg_ConfigTransfer.ItemLinks.Add(this.btn_OnlineSingleModuleSettingExport);
			this.rpg_ConfigTransfer.ItemLinks.Add(this.btn_OnlineAllModuleSettingImport);
			this.rpg_ConfigTransfer.ItemLinks.Add(this.btn_OnlineAllModuleSettingExport);
			this.rpg_ConfigTransfer.Name = "rpg_ConfigTransfer";
			// 
			// rp_OfflineProject
			// 
			this.rp_OfflineProject.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_FileManager,
            this.rpg_ProjectManager});
			this.rp_OfflineProject.Name = "rp_OfflineProject";
			this.rp_OfflineProject.Text = "離線專案";
			// 
			// rpg_FileManager
			// 
			this.rpg_FileManager.ItemLinks.Add(this.btn_NewProject);
			this.rpg_FileManager.ItemLinks.Add(this.btn_OpenProject);
			this.rpg_FileManager.ItemLinks.Add(this.btn_SaveProject);
			this.rpg_FileManager.ItemLinks.Add(this.btn_SaveAsProject);
			this.rpg_FileManager.Name = "rpg_FileManager";
			this.rpg_FileManager.Text = "檔案管理";
			// 
			// rpg_ProjectManager
			// 
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_ProjectSubModuleManager);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_ProjectTagInformation);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_ProjectConfigurationFileDownload);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_ProjectExportEDSFile);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_DownloadSingle);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_DownloadAll);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_UploadSingle);
			this.rpg_ProjectManager.ItemLinks.Add(this.btn_UploadAll);
			this.rpg_ProjectManager.Name = "rpg_ProjectManager";
			this.rpg_ProjectManager.Text = "專案管理";
			// 
			// btn_About_I_Designer
			// 
			this.btn_About_I_Designer.Caption = "關於i-Designer";
			this.btn_About_I_Designer.Id = 58;
			this.btn_About_I_Designer.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_About_I_Designer.ImageOptions.SvgImage")));
			this.btn_About_I_Designer.Name = "btn_About_I_Designer";
			this.btn_About_I_Designer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_About_ItemClick);
			// 
			// btn_Authorization_Management
			// 
			this.btn_Authorization_Management.Caption = "管理授權";
			this.btn_Authorization_Management.Id = 59;
			this.btn_Authorization_Management.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Authorization_Management.ImageOptions.SvgImage")));
			this.btn_Authorization_Management.Name = "btn_Authorization_Management";
			// 
			// btn_Change_Language
			// 
			this.btn_Change_Language.ActAsDropDown = true;
			this.btn_Change_Language.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this.btn_Change_Language.Caption = "切換語系";
			this.btn_Change_Language.Id = 65;
			this.btn_Change_Language.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btn_Change_Language.ImageOptions.SvgImage")));
			this.btn_Change_Language.Name = "btn_Change_Language";
			// 
			// chx_Dynamic
			// 
			this.chx_Dynamic.Caption = "動態";
			this.chx_Dynamic.Id = 73;
			this.chx_Dynamic.Name = "chx_Dynamic";
			// 
			// chx_Static
			// 
			this.chx_Static.Caption = "靜態";
			this.chx_Static.Id = 74;
			this.chx_Static.Name = "chx_Static";
			// 
			// pan_Article
			// 
			this.pan_Article.Controls.Add(this.flyoutPanel1);
			this.pan_Article.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pan_Article.Location = new System.Drawing.Point(0, 210);
			this.pan_Article.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.pan_Article.Name = "pan_Article";
			this.pan_Article.Padding = new System.Windows.Forms.Padding(22, 132, 22, 132);
			this.pan_Article.Size = new System.Drawing.Size(971, 311);
			this.pan_Article.TabIndex = 14;
			// 
			// flyoutPanel1
			// 
			this.flyoutPanel1.Controls.Add(this.flyoutPanelControl1);
			this.flyoutPanel1.Location = new System.Drawing.Point(117, 23);
			this.flyoutPanel1.Name = "flyoutPanel1";
			this.flyoutPanel1.Size = new System.Drawing.Size(281, 99);
			this.flyoutPanel1.TabIndex = 32;
			// 
			// flyoutPanelControl1
			// 
			this.flyoutPanelControl1.AutoSize = true;
			this.flyoutPanelControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flyoutPanelControl1.Controls.Add(this.labelControl1);
			this.flyoutPanelControl1.FlyoutPanel = this.flyoutPanel1;
			this.flyoutPanelControl1.Location = new System.Drawing.Point(5, 3);
			this.flyoutPanelControl1.Name = "flyoutPanelControl1";
			this.flyoutPanelControl1.Size = new System.Drawing.Size(133, 47);
			this.flyoutPanelControl1.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(5, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Padding = new System.Windows.Forms.Padding(6, 6, 10, 10);
			this.labelControl1.Size = new System.Drawing.Size(121, 35);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "請先選擇系列別";
			// 
			// bw_CSeriesOnline
			// 
			this.bw_CSeriesOnline.WorkerReportsProgress = true;
			this.bw_CSeriesOnline.WorkerSupportsCancellation = true;
			// 
			// bw_MSeriesOnline
			// 
			this.bw_MSeriesOnline.WorkerReportsProgress = true;
			this.bw_MSeriesOnline.WorkerSupportsCancellation = true;
			// 
			// bw_NemoSeriesOnline
			// 
			this.bw_NemoSeriesOnline.WorkerReportsProgress = true;
			this.bw_NemoSeriesOnline.WorkerSupportsCancellation = true;
			// 
			// bw_GXSeriesOnline
			// 
			this.bw_GXSeriesOnline.WorkerReportsProgress = true;
			this.bw_GXSeriesOnline.WorkerSupportsCancellation = true;
			// 
			// repositoryItemRibbonSearchEdit2
			// 
			this.repositoryItemRibbonSearchEdit2.AllowFocused = false;
			this.repositoryItemRibbonSearchEdit2.AutoHeight = false;
			this.repositoryItemRibbonSearchEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			editorButtonImageOptions1.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemRibbonSearchEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, false, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemRibbonSearchEdit2.Name = "repositoryItemRibbonSearchEdit2";
			this.repositoryItemRibbonSearchEdit2.NullText = "Search";
			// 
			// repositoryItemRibbonSearchEdit3
			// 
			this.repositoryItemRibbonSearchEdit3.AllowFocused = false;
			this.repositoryItemRibbonSearchEdit3.AutoHeight = false;
			this.repositoryItemRibbonSearchEdit3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			editorButtonImageOptions3.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemRibbonSearchEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, false, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemRibbonSearchEdit3.Name = "repositoryItemRibbonSearchEdit3";
			this.repositoryItemRibbonSearchEdit3.NullText = "Search";
			// 
			// repositoryItemRibbonSearchEdit4
			// 
			this.repositoryItemRibbonSearchEdit4.AllowFocused = false;
			this.repositoryItemRibbonSearchEdit4.AutoHeight = false;
			this.repositoryItemRibbonSearchEdit4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			editorButtonImageOptions5.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemRibbonSearchEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, false, false, editorButtonImageOptions6, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemRibbonSearchEdit4.Name = "repositoryItemRibbonSearchEdit4";
			this.repositoryItemRibbonSearchEdit4.NullText = "Search";
			// 
			// repositoryItemRibbonSearchEdit5
			// 
			this.repositoryItemRibbonSearchEdit5.AllowFocused = false;
			this.repositoryItemRibbonSearchEdit5.AutoHeight = false;
			this.repositoryItemRibbonSearchEdit5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			editorButtonImageOptions7.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.repositoryItemRibbonSearchEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, editorButtonImageOptions7, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search, "", -1, true, false, false, editorButtonImageOptions8, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemRibbonSearchEdit5.Name = "repositoryItemRibbonSearchEdit5";
			this.repositoryItemRibbonSearchEdit5.NullText = "Search";
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			// 
			// FmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(971, 551);
			this.Controls.Add(this.pan_Article);
			this.Controls.Add(this.ribbonControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.IconOptions.Image = global::i_Designer.Properties.Resources.Favicon_2;
			this.MinimumSize = new System.Drawing.Size(800, 551);
			this.Name = "FmMain";
			this.Ribbon = this.ribbonControl;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "i-Designer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmMain_FormClosing);
			this.Load += new System.EventHandler(this.fmMain_Load);
			this.Shown += new System.EventHandler(this.FmMain_Shown);
			((System.ComponentModel.ISupportInitialize)(this.toolbarFormManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popMenu_ChangeSeries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popMenu_CommMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pan_Article)).EndInit();
			this.pan_Article.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flyoutPanel1)).EndInit();
			this.flyoutPanel1.ResumeLayout(false);
			this.flyoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl1)).EndInit();
			this.flyoutPanelControl1.ResumeLayout(false);
			this.flyoutPanelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRibbonSearchEdit5)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
