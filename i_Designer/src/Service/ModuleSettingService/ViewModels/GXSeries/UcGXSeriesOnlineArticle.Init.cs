/*
 * Runs the online view of one module bus. The host window passes in its ribbon buttons, status-bar
 * items and background worker through the Ini* setters, and IniNavEnable then sets which of those
 * buttons start enabled. IniModuleList creates a fresh default bus and binds its module list to
 * the tree. DiagramPaint draws the main modules into the single container that
 * IniModuleConfigurationList places at index 0 of the diagram, and ModulePlan_SelectionChanged
 * keeps the diagram selection and the tree focus in step. IniModuleSettingLayout must run before
 * IniLanguage, because IniLanguage passes the language on to every setting panel it creates;
 * IniService builds the shared Modbus RTU helpers, and PrintLog and LogLangSwitch maintain the
 * activity log.
 */
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using Fentavex.idesigner.Models;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using i_Designer.ENUMS;
using i_Designer.ENUMS.PrintLog;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        //Module List 顯示的列表欄位
        public GXSeriesBus _GXSeriesBus = new GXSeriesBus();

        /// <summary>
        /// After IniModuleList this is the same list instance as _GXSeriesBus.GXSeriesBusChildList
        /// and the tree's DataSource, so adding to it changes both; DiagramPaint draws from it and
        /// IniLanguage builds the tag info from it.
        /// </summary>
        private List<GXSeriesBusChild> _GXSeriesBusChildList = new List<GXSeriesBusChild>();

        //模組List備份
        private List<GXSeriesBusChild> _GXSeriesBusChildList_Backup = new List<GXSeriesBusChild>();

        //紀錄系統狀態
        public SystemStatus CurSystemStatus = SystemStatus.DEFAULT;

        /// <summary>
        /// Set by IniModuleList to a new GUID in "N" format (32 hex digits, no hyphens) and used as
        /// the BusGUID of the default bus.
        /// </summary>
        public string EditBusGuid = String.Empty;

        /// <summary>
        /// Each item wraps one per-module setting panel; IniModuleSettingLayout replaces these
        /// empty items with the ones returned by AddItem.
        /// </summary>
        private LayoutControlItem lyCoupler = new LayoutControlItem();
        private LayoutControlItem lyAnalog = new LayoutControlItem();
        private LayoutControlItem lyDigital = new LayoutControlItem();
        private LayoutControlItem lyCM111 = new LayoutControlItem();
        private LayoutControlItem lySubModule = new LayoutControlItem();
        private LayoutControlItem lyHC = new LayoutControlItem();
        private LayoutControlItem lyRT = new LayoutControlItem();
        private LayoutControlItem lyPL = new LayoutControlItem();

        //Log
        public List<i_Designer.Service.ModuleSettingService.Models.General.PrintLog_Model> m_Log = new List<i_Designer.Service.ModuleSettingService.Models.General.PrintLog_Model>();

        private List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();

        private string m_CurrentProcessTag = string.Empty;

        private string m_DownloadPath = String.Empty;
        private string m_SourcePath = String.Empty;

        //constructor
        public UcGXSeriesOnlineArticle()
        {
            // Must run before the Load handler, because IniModuleConfigurationList reads
            // dc_ModulePlan.Width to size the container.
            InitializeComponent();
        }

        /// <summary>
        /// The empty container built here has to exist before DiagramPaint or the selection handler
        /// run, since both cast dc_ModulePlan.Items[0] to DiagramList.
        /// </summary>
        private void ucGXSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            //建構模組列表 -> Diagram
            IniModuleConfigurationList();
        }

        /// <summary>
        /// The Ini* setters only store references to the host's bar items; IniNavEnable uses every
        /// button and check item, so all of them must be supplied before it is called.
        /// </summary>
        public void IniRibbonControl(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
        {
            m_RibbonControl = ribbonControl;
        }

        public void IniBarStatus(DevExpress.XtraBars.BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }

        public void IniBarProgress(DevExpress.XtraBars.BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }

        public void IniBackgroundWorker(BackgroundWorker backgroundWorker)
        {
            m_BackgroundWorker = backgroundWorker;
        }

        /// <summary>
        ///  通訊模式
        /// </summary>
        /// <param name="btnCommMode"></param>
        public void IniBtnCommMode(DevExpress.XtraBars.BarButtonItem btnCommMode)
        {
            //Main.View
            m_BtnCommMode = btnCommMode;
        }

        /// <summary>
        /// The auto and custom check items act as a pair: IniNavEnable always checks exactly one of
        /// them, based on the saved mode.
        /// </summary>
        public void IniCheckItemCommAuto(DevExpress.XtraBars.BarCheckItem checkItemCommAuto)
        {
            //Main.View
            m_CheckItemCommAuto = checkItemCommAuto;
        }

        public void IniCheckItemCommCustom(DevExpress.XtraBars.BarCheckItem checkItemCommCustom)
        {
            //Main.View
            m_CheckItemCommCustom = checkItemCommCustom;
        }

        /// <summary>
        ///  通訊設定
        /// </summary>
        /// <param name="btnCommInfo"></param>
        public void IniBtnCommInfo(DevExpress.XtraBars.BarButtonItem btnCommInfo)
        {
            //Main.View
            m_BtnCommInfo = btnCommInfo;
        }

        /// <summary>
        ///  連線
        /// </summary>
        /// <param name="btnConnect"></param>
        public void IniBtnConnect(DevExpress.XtraBars.BarButtonItem btnConnect)
        {
            //Main.View
            m_BtnConnect = btnConnect;
        }

        /// <summary>
        ///  斷線
        /// </summary>
        /// <param name="btnDisConnect"></param>
        public void IniBtnDisConnect(DevExpress.XtraBars.BarButtonItem btnDisConnect)
        {
            //Main.View
            m_BtnDisConnect = btnDisConnect;
        }

        /// <summary>
        /// System ON and OFF both start disabled in IniNavEnable.
        /// </summary>
        public void IniBtnSystemON(DevExpress.XtraBars.BarButtonItem btnSystemON)
        {
            //Main.View
            m_BtnSystemON = btnSystemON;
        }

        public void IniBtnSystemOFF(DevExpress.XtraBars.BarButtonItem btnSystemOFF)
        {
            //Main.View
            m_BtnSystemOFF = btnSystemOFF;
        }

        /// <summary>
        ///  模組設定
        /// </summary>
        /// <param name="btnSystemAddressing"></param>
        public void IniBtnSystemAddressing(DevExpress.XtraBars.BarButtonItem btnSystemAddressing)
        {
            //Main.View
            m_BtnAddressing = btnSystemAddressing;
        }

        /// <summary>
        ///  模組上傳
        /// </summary>
        /// <param name="btnUpload"></param>
        public void IniBtnUpload(DevExpress.XtraBars.BarButtonItem btnUpload)
        {
            //Main.View
            m_BtnUpload = btnUpload;
        }

        /// <summary>
        /// 上傳全部
        /// </summary>
        /// <param name="btnUploadAll"></param>
        public void IniBtnUploadAll(DevExpress.XtraBars.BarButtonItem btnUploadAll)
        {
            //Main.View
            m_BtnUploadAll = btnUploadAll;
        }

        /// <summary>
        ///  即時數據
        /// </summary>
        /// <param name="btnOnlineIO"></param>
        public void IniBtnOnlineIO(DevExpress.XtraBars.BarButtonItem btnOnlineIO)
        {
            //Main.View
            m_BtnOnlineIO = btnOnlineIO;
        }

        /// <summary>
        /// 恢復原廠設定
        /// </summary>
        /// <param name="btnFactoryReset"></param>
        public void IniBtnFactoryReset(DevExpress.XtraBars.BarButtonItem btnFactoryReset)
        {
            //Main.View
            m_BtnFactory_Reset = btnFactoryReset;
        }

        /// <summary>
        /// Firmware detection starts disabled in IniNavEnable, like firmware update.
        /// </summary>
        public void IniBtnFirmwareDetect(DevExpress.XtraBars.BarButtonItem btnFirmwareDetect)
        {
            //Main.View
            m_BtnFirmwareDetect = btnFirmwareDetect;
        }

        /// <summary>
        ///  韌體升級
        /// </summary>
        /// <param name="btnFirmwareUpdate"></param>
        public void IniBtnFirmwareUpdate(DevExpress.XtraBars.BarButtonItem btnFirmwareUpdate)
        {
            //Main.View
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }

        /// <summary>
        ///  標籤資訊
        /// </summary>
        /// <param name="btnTagInfo"></param>
        public void IniBtnTagInfo(DevExpress.XtraBars.BarButtonItem btnTagInfo)
        {
            //Main.View
            m_BtnTagInfo = btnTagInfo;
        }

        /// <summary>
        ///  程式下載設定
        /// </summary>
        /// <param name="btnSubModuleManager"></param>
        public void IniBtnSubModuleManager(DevExpress.XtraBars.BarButtonItem btnSubModuleManager)
        {
            //Main.View
            m_BtnSubModuleManager = btnSubModuleManager;
        }

        /// <summary>
        /// 聯網監控
        /// </summary>
        /// <param name="btnMonitor"></param>
        public void IniBtnMonitor(DevExpress.XtraBars.BarButtonItem btnMonitor)
        {
            //Main.View
            m_BtnMonitor = btnMonitor;
        }

        /// <summary>
        /// 組態檔案下載
        /// </summary>
        /// <param name="btnConfigurationFileDownload"></param>
        public void IniBtnConfigurationFileDownload(DevExpress.XtraBars.BarButtonItem btnConfigurationFileDownload)
        {
            //Main.View
            m_BtnConfigurationFileDownload = btnConfigurationFileDownload;
        }

        /// <summary>
        /// Reload starts disabled in IniNavEnable.
        /// </summary>
        public void IniBtnReload(DevExpress.XtraBars.BarButtonItem btnReload)
        {
            //Main.View
            m_BtnReload = btnReload;
        }

        /// <summary>
        /// The single-module and all-module import and export buttons all start disabled in
        /// IniNavEnable.
        /// </summary>
        public void IniBtnModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnModuleSettingExport)
        {
            //Main.View
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }

        public void IniBtnModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnModuleSettingImport)
        {
            //Main.View
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }

        public void IniBtnAllModuleSettingImport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingImport)
        {
            //Main.View
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }

        public void IniBtnAllModuleSettingExport(DevExpress.XtraBars.BarButtonItem btnAllModuleSettingExport)
        {
            //Main.View
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }

        //Init
        public void IniNavEnable()
        {
            // The communication mode menu is always available, whether or not a device is
            // connected.
            m_BtnCommMode.Enabled = true;
            // The saved auto mode decides which check item is ticked; manual communication
            // settings are editable only in custom mode, so the info button is disabled when auto
            // mode is on.
            if (Properties.Settings.Default.GXSeriesCommAutoMode)
            {
                m_CheckItemCommAuto.Checked = true;
                m_CheckItemCommCustom.Checked = false;
                m_BtnCommInfo.Enabled = false;
            }
            else
            {
                m_CheckItemCommAuto.Checked = false;
                m_CheckItemCommCustom.Checked = true;
                m_BtnCommInfo.Enabled = true;
            }
            // In the starting state only Connect can be used; Disconnect stays disabled.
            m_BtnConnect.Enabled = true;
            m_BtnDisConnect.Enabled = false;

            // Every device action starts disabled in this starting state.
            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnAddressing.Enabled = false;

            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;
            m_BtnOnlineIO.Enabled = false;
            m_BtnFactory_Reset.Enabled = false;
            m_BtnFirmwareDetect.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnSubModuleManager.Enabled = false;
            m_BtnMonitor.Enabled = false;

            m_BtnTagInfo.Enabled = false;
            m_BtnConfigurationFileDownload.Enabled = false;

            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;

            m_BtnAllModuleSettingImport.Enabled = false;
            m_BtnAllModuleSettingExport.Enabled = false;
        }

        /// <summary>
        ///  Diagram
        /// </summary>
        private void IniModuleConfigurationList()
        {
            // A fresh container is built on each call, which lets DeleteModuleList rebuild the
            // diagram from scratch.
            _ModuleList = new DiagramList();

            _ModuleList.Position = new PointFloat(0, 0);
            _ModuleList.Shape = DevExpress.Diagram.Core.StandardContainers.Classic;
            _ModuleList.Height = 250;
            // The width is 60% of the diagram control's width at the time of the call; for
            // example, a 1000-pixel control gives 600. It is not recomputed in the size handler.
            _ModuleList.Width = dc_ModulePlan.Width * 0.6f;
            _ModuleList.X = 5;
            _ModuleList.Y = 5;
            _ModuleList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            _ModuleList.Appearance.BorderColor = Color.Transparent;
            _ModuleList.Padding = new Padding(10);
            // All edit and selection rights are turned off so the user cannot move, change or
            // select the container itself, only the pictures inside it.
            _ModuleList.CanCopy = false;
            _ModuleList.CanDelete = false;
            _ModuleList.CanEdit = false;
            _ModuleList.CanMove = false;
            _ModuleList.CanResize = false;
            _ModuleList.CanRotate = false;
            _ModuleList.CanSelect = false;

            // Restores the zoom factor that the zoom and size handlers write back to the settings.
            dc_ModulePlan.OptionsView.ZoomFactor = Properties.Settings.Default.GXSeriesModuleZoomFactor;

            // Added as the first diagram item, so it becomes Items[0], which DiagramPaint and the
            // selection handler rely on.
            dc_ModulePlan.Items.Add(_ModuleList);
        }

        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            // After a resize the view jumps back to the top-left corner, and the current zoom is
            // written to the settings object.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            //儲存記憶縮放狀態
            i_Designer.Properties.Settings.Default.GXSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // _isInternalSelection is raised around SelectItem further down, so the event that
            // call triggers returns here instead of running the sync again.
            // _isUpdatingFromTreeList guards the same way when the tree side drives the selection.
            if (_isInternalSelection) return;  // 防止重複進入 
            if (_isUpdatingFromTreeList) return;  // 防止重複進入

            // 選擇同步邏輯
            DiagramItem selectedItem = dc_ModulePlan.PrimarySelection;

            // With a picture selected, the sync runs from diagram to tree: the picture's Tag
            // carries the module ID, which is looked up in the tree's "ID" field.
            if (selectedItem != null)
            {
                // 有模組被選中，同步到 TreeList
                if (selectedItem.Tag is i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model moduleInfo && moduleInfo.ID != null)
                {
                    TreeListNode targetNode = moduleTreeList.FindNodeByFieldValue("ID", moduleInfo.ID);

                    if (targetNode != null)
                    {
                        // Focus is assigned only when it actually changes, so no redundant
                        // focus-change event is raised.
                        if (moduleTreeList.FocusedNode != targetNode)
                        {
                            moduleTreeList.FocusedNode = targetNode;
                        }

                        // 展開父節點確保可見性
                        if (targetNode.ParentNode != null)
                        {
                            // Expanding the parent makes sure the focused node is not hidden
                            // inside a collapsed branch.
                            targetNode.ParentNode.Expanded = true;
                        }
                    }
                }
            }
            else
            {
                // 沒有選擇時重新選取目前焦點所在的模組
                if (!IsModuleNull && CurFocusChild != null && (dc_ModulePlan.Items.Count > 0))
                {
                    // Assumes index 0 is the container from IniModuleConfigurationList;
                    // DiagramPaint adds its ID labels to the top level after it.
                    DiagramList diagramList = (DiagramList)dc_ModulePlan.Items[0];

                    // 確保 diagramList.Items 不是空的
                    if (diagramList.Items.Count == 0)
                    {
                        return; // 如果沒有內容，就直接跳出，不繼續執行
                    }

                    // DiagramPaint draws no picture for modules whose name contains "Sub", so a
                    // focused sub-module is mapped to its parent's ID. For example, focusing a
                    // sub-module under a coupler highlights the coupler's picture. The parent is
                    // taken from the tree's FocusedNode; if it has none, the sub-module's own ID
                    // is kept and no picture matches.
                    string targetModuleId = CurFocusChild.ID;

                    // 如果 CurFocusChild 是子模塊，找到它的父模塊
                    if (CurFocusChild.Name.Contains("Sub"))
                    {
                        var node = moduleTreeList.FocusedNode;
                        if (node?.ParentNode != null)
                        {
                            // 獲取父節點對應的數據對象
                            var parentData = (GXSeriesBusChild)moduleTreeList.GetDataRecordByNode(node.ParentNode);
                            if (parentData != null)
                            {
                                targetModuleId = parentData.ID; // 使用父模塊的ID
                            }
                        }
                    }

                    // 直接查找匹配的 DiagramItem，無論主模塊還是子模塊
                    DiagramItem diagramItem = null;
                    // A linear search over the container's pictures by Tag ID; the first match
                    // wins.
                    foreach (DiagramItem childDiagramItem in diagramList.Items)
                    {
                        if ((childDiagramItem.Tag as i_Designer.Service.ModuleSettingService.Models.General.ModulePictureInfo_Model)?.ID == targetModuleId)
                        {
                            diagramItem = childDiagramItem;
                            break;
                        }
                    }

                    // 添加空檢查
                    if (diagramItem != null)
                    {
                        // 強制設置選中項目
                        if (dc_ModulePlan.PrimarySelection != diagramItem) // 僅當選擇發生變化時選擇
                        {
                            // The finally block resets the guard even if SelectItem throws, so
                            // later selection events are not ignored for good.
                            try
                            {
                                _isInternalSelection = true;
                                dc_ModulePlan.SelectItem(diagramItem);
                            }
                            finally
                            {
                                _isInternalSelection = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  刪除模組
        /// </summary>
        private void DeleteModuleList()
        {
            // Set first so that the selection event raised by ClearSelection skips the reselect
            // branch of the selection handler; it is still true when this method returns.
            IsModuleNull = true;

            // BeginUpdate and EndUpdate batch the redraw, and the finally block ensures EndUpdate
            // runs even if clearing throws.
            dc_ModulePlan.BeginUpdate();
            try
            {
                dc_ModulePlan.ClearSelection();
                dc_ModulePlan.Items.Clear();
                _ModuleList = new DiagramList();
            }
            finally
            {
                dc_ModulePlan.EndUpdate();
            }

            // Rebuilds the empty container so that Items[0] exists again for the next
            // DiagramPaint.
            IniModuleConfigurationList();
        }

        /// <summary>
        /// 繪製模組示意圖
        /// </summary>
        private void DiagramPaint()
        {
            // Only main modules get pictures; any module whose name contains "Sub" is skipped, and
            // the match is case-sensitive.
            var itemList = _GXSeriesBusChildList.FindAll(m => !m.Name.Contains("Sub"));
            // Pictures are appended without removing the existing ones; DeleteModuleList is the
            // method in this class that empties the diagram.
            var diagramList = (DiagramList)dc_ModulePlan.Items[0];

            dc_ModulePlan.BeginUpdate();
            try
            {
                foreach (var item in itemList)
                {
                    // The coupler's AsciiInfo is passed only when the module has a coupler model;
                    // otherwise the ?. operator passes null.
                    var picture = i_Designer.Service.ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModulePic(Feature_ENUM.GXSeriesOnlineSetting, item.ID,
                        item.Name, item.CurrentCouplerModel?.AsciiInfo);

                    diagramList.Items.Add(picture);

                    // The ID label built from the picture and the module's ModbusID goes to the
                    // diagram's top level, not into the container.
                    var ID = i_Designer.Service.ModuleSettingService.ViewModels.General.ModulePicture_Info.CreateModuleID(picture, item.ModbusID);
                    dc_ModulePlan.Items.Add(ID);
                }
            }
            finally
            {
                dc_ModulePlan.EndUpdate();
            }
        }

        /// <summary>
        ///  模組列表
        /// </summary>
        public void IniModuleList()
        {
            // The global list is cleared first, so after this call it holds only the new default
            // bus.
            FmMain.m_GXSeriesOnlineBus.Clear();
            EditBusGuid = System.Guid.NewGuid().ToString("N");

            // The default bus gets a fixed name, an empty description, a fixed plan status and an
            // empty module list.
            var PreSet_Bus = new GXSeriesBus { BusGUID = EditBusGuid, BusName = "預設總線板", BusDescription = "", BusActivationPlan = "規劃中", GXSeriesBusChildList = new List<Models.GXSeries.GXSeriesBusChild>() };

            //反向加入至全域物件
            FmMain.m_GXSeriesOnlineBus.Add(PreSet_Bus);

            // The field, the bus and the tree all share one list instance from here on, so a
            // module added through any of them shows up in the others.
            _GXSeriesBus = PreSet_Bus;
            _GXSeriesBusChildList = PreSet_Bus.GXSeriesBusChildList;
            this.moduleTreeList.DataSource = _GXSeriesBusChildList;
            this.moduleTreeList.ExpandAll();
        }

        /// <summary>
        /// 調整語系
        /// </summary>
        /// <param name="language_ENUM"></param>
        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // The stored language is also passed to the communication dialog by ConnectCommInfo.
            // Each message model comes from DoLanguage through an as cast, which gives null if the
            // returned type differs, and the caption assignments below would then throw.
            m_CurrentLanguage = language_ENUM;
            tempLangModel = new Article_Info().DoLanguage(language_ENUM) as Article_Model;
            m_ProjectMessage_Model = new ProjectMessage_Info().DoLanguage(language_ENUM) as ProjectMessage_Model;
            m_LocalMessage_Model = new LocalMessage_Info().DoLanguage(language_ENUM) as LocalMessage_Model;
            m_LocalLog_Model = new LocalLog_Info().DoLanguage(language_ENUM) as LocalLog_Model;

            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            ModuleNameChange();

            gpModuleList.Text = tempLangModel.ModuleListTitle;
            tColModubleName.Caption = tempLangModel.ModuleListModuleName;
            tcolModbusID.Caption = tempLangModel.ModuleListModuleSlot;

            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;
            // Rebinds the log grid to m_Log so that its rows show under the new captions.
            uploadLog1.DataSource = m_Log;

            // Needs the panels created by IniModuleSettingLayout; if that has not run, these
            // fields hold no panels.
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucCM111_Plus.IniLanguage(language_ENUM);
            ucSubModule_Plus.IniLanguage(language_ENUM);
            ucHC_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);
            ucPL_Plus.IniLanguage(language_ENUM);

            // Rebuilds the bus tag info from the current module list in the new language.
            _GXSeriesBus.TagInfo = Tag_Info.TagInfoGet(_GXSeriesBusChildList, language_ENUM);
        }

        /// <summary>
        /// 設定佈局
        /// </summary>
        public void IniModuleSettingLayout()
        {
            // Each call creates eight new panels and adds eight more items to gpModuleSetting.
            ucCoupler_Plus = new Coupler_Plus();
            ucDigital_Plus = new Digital_Plus();
            ucAnalog_Plus = new Analog_Plus();
            ucCM111_Plus = new ModbusRTU_Plus();
            ucSubModule_Plus = new SubModule_Plus();
            ucHC_Plus = new HC_Plus();
            ucRTD_Plus = new RTD_Plus();
            ucPL_Plus = new PL_Plus();

            //ucCoupler
            lyCoupler = gpModuleSetting.AddItem("couplerControler", ucCoupler_Plus);
            lyCoupler.TextVisible = false;
            lyCoupler.HideToCustomization();

            //ucAnalog
            lyAnalog = gpModuleSetting.AddItem("AnalogControler", ucAnalog_Plus);
            lyAnalog.TextVisible = false;
            lyAnalog.HideToCustomization();

            //ucDigital
            lyDigital = gpModuleSetting.AddItem("digitalControler", ucDigital_Plus);
            lyDigital.TextVisible = false;
            lyDigital.HideToCustomization();
            //ucCM111
            lyCM111 = gpModuleSetting.AddItem("CM111Controler", ucCM111_Plus);
            lyCM111.TextVisible = false;
            lyCM111.HideToCustomization();

            //ucSubModule
            lySubModule = gpModuleSetting.AddItem("SubModuleControler", ucSubModule_Plus);
            lySubModule.TextVisible = false;
            lySubModule.HideToCustomization();
            ////ucHC
            lyHC = gpModuleSetting.AddItem("hcControler", ucHC_Plus);
            lyHC.TextVisible = false;
            lyHC.HideToCustomization();

            ////ucRTD
            lyRT = gpModuleSetting.AddItem("rtControler", ucRTD_Plus);
            lyRT.TextVisible = false;
            lyRT.HideToCustomization();

            ////ucPL
            lyPL = gpModuleSetting.AddItem("plControler", ucPL_Plus);
            lyPL.TextVisible = false;
            lyPL.HideToCustomization();
        }

        /// <summary>
        /// 初始參數
        /// </summary>
        public void IniService()
        {
            // All eight helpers are built on this one ModbusRTUCtx instance. If the context is
            // replaced, the helpers must be rebuilt too, or they keep the old one.
            m_ModbusCtx = new Fentavex.idesigner.FENTAVEXLib.ModbusRTUCtx();
            m_Firmware = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_Firmware(m_ModbusCtx);   //韌體
            m_General = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_General(m_ModbusCtx);
            m_Analog = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_Analog(m_ModbusCtx);
            m_CM111 = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_CM111(m_ModbusCtx);
            m_RT = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_RT(m_ModbusCtx);
            m_HC = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_HC(m_ModbusCtx);
            m_PL = new Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_PL(m_ModbusCtx);
        }

        /// <summary>
        /// 初始化Log Layout
        /// </summary>
        public void IniLogLayout()
        {
            //定義 icon 欄位
            DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox LogLevel = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            // The image combo maps each LogLevel value to image index 0, 1 or 2 of
            // svgImageCollection1; the descriptions are empty, so the column shows only the icon.
            this.uploadLog1.RepositoryItems.Add(LogLevel);
            LogLevel.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.INFO, 0),
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.WARNING, 1),
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", i_Designer.ENUMS.PrintLog.LogLevel.ERROR, 2)});
            LogLevel.SmallImages = svgImageCollection1;
            LogLevel.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            LogLevel.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colicon1.ColumnEdit = LogLevel;

            // A word-wrapping memo editor lets long log messages span several lines in their cell.
            DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            repositoryItemMemoEdit1.WordWrap = true;
            this.uploadLog1.RepositoryItems.Add(repositoryItemMemoEdit1);
            this.colLogLevel1.ColumnEdit = repositoryItemMemoEdit1;

            // The grid is bound to a plain List, which raises no change notifications, so PrintLog
            // has to call RefreshDataSource after each append.
            uploadLog1.DataSource = m_Log;
        }

        public void PrintLog(LogLevel logLevel, string content)
        {
            // OID is 1-based and sequential; for example, the third entry gets OID 3. The time is
            // local time stored as a string, and its yyyy-MM-dd HH:mm:ss format makes text order
            // match time order.
            m_Log.Add(new Models.General.PrintLog_Model
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });
            this.uploadLog1.RefreshDataSource();

            // Focusing the last row scrolls the grid to the newest entry.
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        /// <summary>
        /// log語言切換
        /// </summary>
        private void LogLangSwitch()
        {
            // Entries are translated by exact value match. Each entry's text is compared with
            // every string property of LocalLog_Model in m_CurrentLanguage_Original; on the first
            // match it is replaced by the same property's text from m_LocalLog_Model. Text that
            // was formatted or extended never matches and stays unchanged.
            var defaultLog = new LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as LocalLog_Model;
            // Non-string properties give null through the as cast and so only match an entry whose
            // content is null.
            var propertyInfos = typeof(LocalLog_Model).GetProperties();

            foreach (var log in m_Log)
            {
                foreach (var propertyInfo in propertyInfos)
                {
                    var val = propertyInfo.GetValue(defaultLog) as string;
                    if (log.Content == val)
                    {
                        var newVal = propertyInfo.GetValue(m_LocalLog_Model) as string;
                        log.Content = newVal;
                        break;
                    }
                }
            }

            // After the texts change, the grid is refreshed and focus moves back to the newest
            // row.
            this.uploadLog1.RefreshDataSource();
            LogView1.RefreshData();
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        public void ConnectCommInfo()
        {
            // Opens the communication settings dialog in the current language; ShowDialog blocks
            // until the user closes it.
            FmOnlineCommInfo fmOnlineCom = new FmOnlineCommInfo();
            fmOnlineCom.IniLanguage(m_CurrentLanguage);
            fmOnlineCom.ShowDialog();
            fmOnlineCom.Dispose();
        }
    }
}
