/*
 * Shows a project's bus modules both as a tree and as a left-to-right strip of module pictures,
 * hosts one hidden settings panel per module type plus a power panel, and keeps a timestamped log
 * grid. The host hands in toolbar buttons and the online article through the Ini* setters, then
 * calls IniModuleSettingLayout and IniPowerInfoLayout before IniArticleLanguage, because that
 * method forwards the language to every panel those two create. On load the diagram gets an empty
 * container; DiagramPaint rebuilds the strip from _GXSeriesBusChildList, and
 * ModulePlan_SelectionChanged either focuses the tree node for a clicked picture or re-selects the
 * picture of the focused child. Log lines enter m_Log through PrintLog, and LogLangSwitch
 * retranslates lines that exactly match a known project message.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using i_Designer.Models;
using i_Designer.Service.LanguageSwitchService.Models.Module;
using i_Designer.Service.LanguageSwitchService.ViewModels.Module;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.ENUMS;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    partial class UcGXSeriesProjectArticle : DevExpress.XtraEditors.XtraUserControl
    {
        public GXSeriesBus _GXSeriesBus;
        /// <summary>
        /// Flat list of bus children that DiagramPaint walks in order; children whose Name contains
        /// "Sub" stay in the list but get no picture.
        /// </summary>
        private List<GXSeriesBusChild> _GXSeriesBusChildList = new List<GXSeriesBusChild>();
        private List<GXSeriesBusChild> _GXSeriesBusChildList_Copy = new List<GXSeriesBusChild>();
        /// <summary>
        /// Child the selection handler falls back on when the diagram loses its selection; while it
        /// is null that path does nothing.
        /// </summary>
        private GXSeriesBusChild CurFocusChild;

        #region -- Designer --

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup gpPowerInfo;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleList;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleConfiguration;
        private DevExpress.XtraGrid.GridControl uploadLog1;
        private DevExpress.XtraGrid.Views.Grid.GridView LogView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOID1;
        private DevExpress.XtraGrid.Columns.GridColumn colicon1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel1;
        private DevExpress.XtraLayout.LayoutControlGroup gpLog;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpLog;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        /// <summary>
        /// Items[0] is always the container list from IniModuleConfigurationList; the caption under
        /// each picture is added after it as a separate top-level item.
        /// </summary>
        private DiagramControlEx dc_ModulePlan;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpModuleConfiguration;
        private DevExpress.XtraLayout.SplitterItem splitterItem4;
        /// <summary>
        /// Searched by its "ID" field in ModulePlan_SelectionChanged, so the bound records must
        /// expose an ID value that matches the picture Tags.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcolModbusID;
        private DevExpress.XtraLayout.LayoutControlItem ly_gpModuleList;
        private DevExpress.XtraBars.BarManager OfflineModuleBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu OfflineModulePopupMenu;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        #endregion

        #region -- Btn --

        /// <summary>
        /// Button references come from the host through the IniBtn* setters; nothing here creates
        /// them.
        /// </summary>
        DevExpress.XtraBars.BarButtonItem m_BtnTagInfo;
        DevExpress.XtraBars.BarButtonItem m_BtnChannelCurrentSettings;
        DevExpress.XtraBars.BarButtonItem m_BtnPowerCurrentSettings;
        DevExpress.XtraBars.BarButtonItem m_BtnSubModuleManager;

        DevExpress.XtraBars.BarButtonItem m_BtnNewProject;
        DevExpress.XtraBars.BarButtonItem m_BtnOpenProject;
        DevExpress.XtraBars.BarButtonItem m_BtnSaveProject;
        DevExpress.XtraBars.BarButtonItem m_BtnSaveAsProject;
        DevExpress.XtraBars.BarButtonItem m_BtnESIFileDownload;
        DevExpress.XtraBars.BarButtonItem m_BtnDownloadAll;
        DevExpress.XtraBars.BarButtonItem m_BtnUploadAll;
        DevExpress.XtraBars.BarButtonItem m_BtnUploadSingle;
        DevExpress.XtraBars.BarButtonItem m_BtnDownloadSingle;
        #endregion

        /// <summary>
        /// Each IniBtn* setter only stores the host's button and subscribes to nothing, so the
        /// setters can be called in any order.
        /// </summary>
        public void IniBtnTagInfo(DevExpress.XtraBars.BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }

        public void IniBtnChannelCurrentSettings(DevExpress.XtraBars.BarButtonItem btnChannelCurrentSettings)
        {
            m_BtnChannelCurrentSettings = btnChannelCurrentSettings;
        }
        public void IniBtnPowerCurrentSettings(DevExpress.XtraBars.BarButtonItem btnPowerCurrentSettings)
        {
            m_BtnPowerCurrentSettings = btnPowerCurrentSettings;
        }

        public void IniBtnSubModuleManager(DevExpress.XtraBars.BarButtonItem btnSubModuleManager)
        {
            m_BtnSubModuleManager = btnSubModuleManager;
        }
        public void IniBtnNewProject(DevExpress.XtraBars.BarButtonItem btnNewProject)
        {
            m_BtnNewProject = btnNewProject;
        }

        public void IniBtnOpenProject(DevExpress.XtraBars.BarButtonItem btnOpenProject)
        {
            m_BtnOpenProject = btnOpenProject;
        }
        public void IniBtnSaveProject(DevExpress.XtraBars.BarButtonItem btnSaveProject)
        {
            m_BtnSaveProject = btnSaveProject;
        }
        public void IniBtnSaveAsProject(DevExpress.XtraBars.BarButtonItem btnSaveAsProject)
        {
            m_BtnSaveAsProject = btnSaveAsProject;
        }
        public void IniBtnESIFileDownload(DevExpress.XtraBars.BarButtonItem btnESIFileDownload)
        {
            m_BtnESIFileDownload = btnESIFileDownload;
        }

        public void IniBtnDownloadAll(DevExpress.XtraBars.BarButtonItem btnDownloadAll)
        {
            m_BtnDownloadAll = btnDownloadAll;
        }
        public void IniBtnUploadAll(DevExpress.XtraBars.BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }
        public void IniBtnUploadSingle(DevExpress.XtraBars.BarButtonItem btnUploadSingle)
        {
            m_BtnUploadSingle = btnUploadSingle;
        }
        public void IniBtnDownloadSingle(DevExpress.XtraBars.BarButtonItem btnDownloadSingle)
        {
            m_BtnDownloadSingle = btnDownloadSingle;
        }

        /// <summary>
        /// Builds only the designer controls; the settings panels, power panel and log editors need
        /// their own Ini*Layout calls afterwards.
        /// </summary>
        public UcGXSeriesProjectArticle()
        {
            InitializeComponent();
        }

        private void UcGXSeriesProjectArticle_Load(object sender, EventArgs e)
        {
            // Creating the empty container on load gives DiagramPaint and the selection handler an
            // Items[0] to cast.
            IniModuleConfigurationList();
        }

        UcGXSeriesOnlineArticle m_GXSeriesOnlineArticle;
        public void IniOnlineArticle(UcGXSeriesOnlineArticle gxSeriesOnlineArticle)
        {
            m_GXSeriesOnlineArticle = gxSeriesOnlineArticle;
        }

        #region -- Module Plan --


        /// <summary>
        /// Adds one fully locked container at the top-left whose pictures line up horizontally. Its
        /// height is fixed at 250 and its width is 60% of the control's current width, so a control
        /// 1000 wide gives 600.
        /// </summary>
        private void IniModuleConfigurationList()
        {
            DiagramList diagramListV = new DiagramList
            {
                Position = new PointFloat(0, 0),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                Height = 250,
                Width = dc_ModulePlan.Width * 0.6f,
                X = 5,
                Y = 5,
                Orientation = System.Windows.Forms.Orientation.Horizontal
            };

            diagramListV.Appearance.BorderColor = System.Drawing.Color.Transparent;
            diagramListV.Padding = new System.Windows.Forms.Padding(10);
            // With every Can* flag false the user can act only on the pictures inside the
            // container, never on the container itself.
            diagramListV.CanCopy = false;
            diagramListV.CanDelete = false;
            diagramListV.CanEdit = false;
            diagramListV.CanMove = false;
            diagramListV.CanResize = false;
            diagramListV.CanRotate = false;
            // Because the container cannot be selected, a null PrimarySelection in
            // ModulePlan_SelectionChanged means no module picture is selected.
            diagramListV.CanSelect = false;
            // Restores the zoom saved by the size and zoom handlers, so the strip reopens at the
            // user's last zoom.
            dc_ModulePlan.OptionsView.ZoomFactor = i_Designer.Properties.Settings.Default.GXSeriesModuleZoomFactor;
            dc_ModulePlan.Items.Add(diagramListV);
        }

        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            // Scrolling back to the origin keeps the strip, which sits at the top-left, in view
            // after a resize; the zoom is copied into the in-memory settings, which are written to
            // disk only when Settings.Save runs.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;

        }

        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            // Same as the size handler: after any zoom change, jump back to the origin and
            // remember the new factor.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// Raised only around the SelectItem call below, so the SelectionChanged event that this
        /// call fires returns at once instead of searching again.
        /// </summary>
        private bool _isInternalSelection;
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            if (_isInternalSelection) return;

            // 关键：如果是由TreeList更新触发的，直接返回
            if (_isUpdatingFromTreeList) return;

            // A picture selected by the user takes the first branch; a cleared selection takes the
            // else branch, which snaps the selection back.
            DevExpress.XtraDiagram.DiagramItem mDiagramItem = dc_ModulePlan.PrimarySelection;

            if (mDiagramItem != null)
            {
                // The cast requires the selected item's Tag to be a ModulePictureInfo_Model or
                // null; a Tag of any other type throws InvalidCastException.
                i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model tmpModel = (i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)mDiagramItem.Tag;

                if (tmpModel?.ID != null)
                {
                    // Focuses the matching tree node so the tree follows the diagram; the parent
                    // is expanded so that a nested node is visible.
                    TreeListNode node = moduleTreeList.FindNodeByFieldValue("ID", tmpModel.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;
                        if (node.ParentNode != null)
                        {
                            node.ParentNode.Expanded = true;
                        }
                    }
                }
            }
            else
            {
                // 添加检查：如果模块列表为空，则直接返回
                if (IsModuleNull || CurFocusChild == null || dc_ModulePlan.Items.Count <= 0)
                    return;

                // Safe to cast because DeleteModuleList and the Load handler always put the
                // container back first.
                var diagram = ((DiagramList)dc_ModulePlan.Items[0]);
                if (diagram.Items.Count == 0) return; // 额外的安全检查

                string searchId = CurFocusChild?.ID;

                // Sub-module children have no picture of their own (DiagramPaint skips them), so
                // the search uses the parent node's ID and the parent's picture gets selected.
                if (CurFocusChild.Name.Contains("Sub"))
                {
                    var node = moduleTreeList.FocusedNode;
                    if (node?.ParentNode != null)
                    {
                        var parentData = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(node.ParentNode);
                        if (parentData != null)
                        {
                            searchId = parentData.ID;
                        }
                    }
                }

                // Linear search over the container's pictures; the first one whose Tag ID equals
                // searchId wins, and no match leaves the diagram unselected.
                DevExpress.XtraDiagram.DiagramItem targetItem = null;
                foreach (DevExpress.XtraDiagram.DiagramItem item in diagram.Items)
                {
                    if (((ModulePictureInfo_Model)item.Tag)?.ID == searchId)
                    {
                        targetItem = item;
                        break;
                    }
                }

                if (targetItem != null)
                {
                    // The finally block clears the guard even if SelectItem throws, so later user
                    // clicks are still handled.
                    try
                    {
                        _isInternalSelection = true;
                        dc_ModulePlan.SelectItem(targetItem);
                    }
                    finally
                    {
                        _isInternalSelection = false;
                    }
                }
            }
        }
        /// <summary>
        /// 删除模块图
        /// </summary>
        private void DeleteModuleList()
        {
            // The flag is raised before clearing, so a SelectionChanged fired by ClearSelection
            // takes the early return instead of searching an emptied diagram.
            IsModuleNull = true;
            var dc = dc_ModulePlan;
            // BeginUpdate and EndUpdate group the clear into one redraw; EndUpdate sits in finally
            // so the control is never left frozen.
            dc.BeginUpdate();
            try
            {
                dc.ClearSelection();
                dc.Items.Clear();
            }
            finally
            {
                dc.EndUpdate();
            }
            // Re-adds the empty container so that Items[0] exists again for DiagramPaint.
            IniModuleConfigurationList();
        }

        private void DiagramPaint()
        {
            // Each call is a full rebuild: everything is removed, then one picture and one caption
            // are added for every non-sub child, in list order.
            DeleteModuleList();
            DevExpress.XtraDiagram.DiagramList diagramList = dc_ModulePlan.Items[0] as DevExpress.XtraDiagram.DiagramList;

            foreach (var item in _GXSeriesBusChildList)
            {
                // Sub-modules appear only in the tree; the selection handler maps them to their
                // parent's picture.
                if (item.Name.Contains("Sub"))
                {
                    continue;
                }
                //放模組圖、模組ID
                DevExpress.XtraDiagram.DiagramItem modulePicbox = i_Designer.Service.ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModulePic(i_Designer.ENUMS.Feature_ENUM.GXSeriesProjectSetting, item.ID, item.Name, null);
                // Pictures go inside the container, which lays them out horizontally in the order
                // of _GXSeriesBusChildList.
                diagramList.Items.Add(modulePicbox);

                // The caption is built from the ModbusID and tied to its picture, but it is added
                // to the diagram's top level, not to the container.
                string tmp_modbusid = item.ModbusID;
                //放模組圖下方的字串
                dc_ModulePlan.Items.Add(i_Designer.Service.ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModuleID(modulePicbox, tmp_modbusid, ""));

            }

        }

        #endregion

        #region -- Language --
        i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage;
        /// <summary>
        /// Language most recently applied by IniArticleLanguage; LogLangSwitch loads its messages
        /// to recognise log text written in that language.
        /// </summary>
        i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage_Original;
        Article_Model tempLangModel;
        HCInfo_Model tempLanguageHCModel;
        PLInfo_Model tempLanguagePLModel;

        LocalMessage_Model m_LocalMessage_Model;
        ProjectMessage_Model m_ProjectMessage_Model;
        /// <summary>
        /// Loads each text model for the language through DoLanguage, applies the captions, rebinds
        /// the log, then passes the language on to every panel. The panels must already exist, or
        /// the IniLanguage calls throw NullReferenceException.
        /// </summary>
        public void IniArticleLanguage(i_Designer.ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            m_CurrentLanguage = language_ENUM;

            // The as casts give null when DoLanguage returns another type, and the caption lines
            // below would then throw.
            tempLangModel = (new i_Designer.Service.LanguageSwitchService.ViewModels.General.Article_Info().DoLanguage(language_ENUM)) as Article_Model;
            tempLanguageHCModel = (new i_Designer.Service.LanguageSwitchService.ViewModels.Module.HC_Info().DoLanguage(language_ENUM)) as HCInfo_Model;

            m_LocalMessage_Model = new i_Designer.Service.LanguageSwitchService.ViewModels.General.LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_ProjectMessage_Model = new i_Designer.Service.LanguageSwitchService.ViewModels.General.ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            // Log 資訊
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            // 模組設定
            gpModuleSetting.Text = tempLangModel.ModuleSettingsTitle;
            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModuleSlot;

            // 模組配置
            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            // Log 資訊
            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            // Rebinding the same m_Log list makes the grid show its current contents again under
            // the new column captions.
            uploadLog1.DataSource = m_Log;
            LogLangSwitch();
            m_CurrentLanguage_Original = language_ENUM;

            //电源信息
            gpPowerInfo.Text = tempLangModel.PowerInfoTitle;

            // ucPowerInfo is created by IniPowerInfoLayout and the panels below by
            // IniModuleSettingLayout; each panel translates its own controls.
            ucPowerInfo.IniLanguage(language_ENUM);

            ucGXSeries_Analog.IniLanguage(language_ENUM);

            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucGXSeries_CM111.IniLanguage(language_ENUM);
            ucGXSeries_SubModule.IniLanguage(language_ENUM);

            ucGXSeries_HC.IniLanguage(language_ENUM);
            ucGXSeries_RT.IniLanguage(language_ENUM);
            ucGXSeries_PL.IniLanguage(language_ENUM);



            // Reloads the tree so its records are read again, then expands every node so that
            // sub-modules stay visible.
            moduleTreeList.RefreshDataSource();
            moduleTreeList.ExpandAll();
        }
        #endregion
        /// <summary>
        /// Checked by the diagram selection handler; while it is set, diagram selection changes are
        /// ignored and not pushed back to the tree.
        /// </summary>
        private bool _isUpdatingFromTreeList;
        /// <summary>
        /// Set by DeleteModuleList; while it is true the handler never tries to re-select a
        /// picture.
        /// </summary>
        private bool IsModuleNull;

        #region -- Module Setting --
        i_Designer.Service.ModuleSettingService.ViewModels.Module.Analog_Plus ucGXSeries_Analog;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.Coupler_Plus ucCoupler_Plus;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.Digital_Plus ucDigital_Plus;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.ModbusRTU_Plus ucGXSeries_CM111;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.SubModule_Plus ucGXSeries_SubModule;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.RTD_Plus ucGXSeries_RT;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.HC_Plus ucGXSeries_HC;
        i_Designer.Service.ModuleSettingService.ViewModels.Module.PL_Plus ucGXSeries_PL;
        i_Designer.Service.ModuleSettingService.ViewModels.General.ucPowerInfo ucPowerInfo;

        /// <summary>
        /// These placeholder items are replaced by the ones returned from AddItem in the layout
        /// methods.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem lyDetailCoupler = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailAnalog = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailDigital = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailCM111 = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailSubModule = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailRT = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailHC = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem lyDetailPL = new DevExpress.XtraLayout.LayoutControlItem();
        private DevExpress.XtraLayout.LayoutControlItem ly_PowerInfo = new DevExpress.XtraLayout.LayoutControlItem();

        /// <summary>
        /// Creates one panel per module type and adds each to gpModuleSetting as an item without a
        /// caption. HideToCustomization removes each item from the visible layout, so no panel
        /// shows until it is restored. Each call adds another full set of items.
        /// </summary>
        public void IniModuleSettingLayout()
        {
            ucCoupler_Plus = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Coupler_Plus();
            ucDigital_Plus = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Digital_Plus();
            ucGXSeries_Analog = new i_Designer.Service.ModuleSettingService.ViewModels.Module.Analog_Plus();
            ucGXSeries_CM111 = new i_Designer.Service.ModuleSettingService.ViewModels.Module.ModbusRTU_Plus();
            ucGXSeries_SubModule = new i_Designer.Service.ModuleSettingService.ViewModels.Module.SubModule_Plus();
            ucGXSeries_RT = new i_Designer.Service.ModuleSettingService.ViewModels.Module.RTD_Plus();
            ucGXSeries_HC = new i_Designer.Service.ModuleSettingService.ViewModels.Module.HC_Plus();
            ucGXSeries_PL = new i_Designer.Service.ModuleSettingService.ViewModels.Module.PL_Plus();

            // The string is the layout item's name; the panel goes in as the item's control.
            lyDetailCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
            lyDetailCoupler.TextVisible = false;
            lyDetailCoupler.HideToCustomization();

            lyDetailAnalog = gpModuleSetting.AddItem("AnalogControler", ucGXSeries_Analog);
            lyDetailAnalog.TextVisible = false;
            lyDetailAnalog.HideToCustomization();

            lyDetailDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDetailDigital.TextVisible = false;
            lyDetailDigital.HideToCustomization();

            lyDetailCM111 = gpModuleSetting.AddItem("cm111Controler", ucGXSeries_CM111);
            lyDetailCM111.TextVisible = false;
            lyDetailCM111.HideToCustomization();

            lyDetailSubModule = gpModuleSetting.AddItem("virtualControler", ucGXSeries_SubModule);
            lyDetailSubModule.TextVisible = false;
            lyDetailSubModule.HideToCustomization();

            lyDetailRT = gpModuleSetting.AddItem("rtControler", ucGXSeries_RT);
            lyDetailRT.TextVisible = false;
            lyDetailRT.HideToCustomization();

            lyDetailHC = gpModuleSetting.AddItem("hcControler", ucGXSeries_HC);
            lyDetailHC.TextVisible = false;
            lyDetailHC.HideToCustomization();

            lyDetailPL = gpModuleSetting.AddItem("plControler", ucGXSeries_PL);
            lyDetailPL.TextVisible = false;
            lyDetailPL.HideToCustomization();
        }

        public void IniPowerInfoLayout()
        {
            ucPowerInfo = new i_Designer.Service.ModuleSettingService.ViewModels.General.ucPowerInfo();
            // Same pattern as the module panels: the power panel is added without a caption and
            // hidden until it is restored.
            ly_PowerInfo = gpPowerInfo.AddItem("powerInfo", ucPowerInfo);
            ly_PowerInfo.TextVisible = false;
            ly_PowerInfo.HideToCustomization();
        }
        #endregion

        #region -- Log --
        public void IniLogLayout()
        {
            // The icon column shows no text: each LogLevel value maps to an image index (INFO 0,
            // WARNING 1, ERROR 2) in svgImageCollection1.
            RepositoryItemImageComboBox iconEdit = new RepositoryItemImageComboBox();
            uploadLog1.RepositoryItems.Add(iconEdit);
            iconEdit.Items.AddRange(new ImageComboBoxItem[]
            {
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.INFO, 0),
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.WARNING, 1),
                new ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.ERROR, 2)
            });
            iconEdit.SmallImages = svgImageCollection1;
            iconEdit.SvgImageColorizationMode = SvgImageColorizationMode.Full;
            iconEdit.GlyphAlignment = HorzAlignment.Center;
            colicon1.ColumnEdit = iconEdit;

            // The wrapping memo editor goes on colLogLevel1, which holds the message text (its
            // caption is set from LogInfoDescription), so long messages wrap onto more lines.
            RepositoryItemMemoEdit memoEdit = new RepositoryItemMemoEdit();
            memoEdit.WordWrap = true;
            uploadLog1.RepositoryItems.Add(memoEdit);
            colLogLevel1.ColumnEdit = memoEdit;

            uploadLog1.DataSource = m_Log;
        }

        /// <summary>
        /// Appends one entry and scrolls the grid to it. OID is the entry count plus one, so with 4
        /// entries the new one gets 5. The time is a string with a 24-hour clock and second
        /// precision.
        /// </summary>
        public void PrintLog(i_Designer.ENUMS.PrintLog.LogLevel logLevel, string content)
        {
            m_Log.Add(new PrintLog_Model
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });
            // A plain List raises no change events, so the grid only shows the new row after this
            // refresh.
            uploadLog1.RefreshDataSource();
            // Focusing the last row handle brings the newest entry into view.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }
        #endregion

        /// <summary>
        /// For each log entry, checks every property of the project message model in the previous
        /// language. When the entry's text equals a property's value exactly, it takes the same
        /// property's value from m_ProjectMessage_Model. Text that was built by joining messages
        /// with other values matches nothing and stays as it is. If two properties share a text,
        /// the first one returned by GetProperties decides.
        /// </summary>
        private void LogLangSwitch()
        {
            Service.LanguageSwitchService.Models.General.ProjectMessage_Model m_ProjectMessage_Origin = new i_Designer.Service.LanguageSwitchService.ViewModels.General.ProjectMessage_Info().DoLanguage(m_CurrentLanguage_Original) as i_Designer.Service.LanguageSwitchService.Models.General.ProjectMessage_Model;
            PropertyInfo[] models = typeof(Service.LanguageSwitchService.Models.General.ProjectMessage_Model).GetProperties();
            // Entries are changed in place, so the grid keeps its row order and OIDs.
            foreach (PrintLog_Model item in m_Log)
            {
                foreach (PropertyInfo model in models)
                {
                    string originStr = model.GetValue(m_ProjectMessage_Origin) as string;
                    if (item.Content == originStr)
                    {
                        string newStr = model.GetValue(m_ProjectMessage_Model) as string;
                        item.Content = newStr;
                        break;
                    }
                }
            }
            // Refreshes the grid and its view so the new text is shown, then focuses the newest
            // row again.
            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// Public and bound directly to the grid; entries should only be appended, since each OID
        /// is worked out from the current count.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();
        private readonly List<TreeListNode> selectModuleList = new List<TreeListNode>();
        private string _lastPowerDeficitMessage = string.Empty;
        private string m_DownloadPath = string.Empty;
        private string m_SourcePath = string.Empty;
    }
}
