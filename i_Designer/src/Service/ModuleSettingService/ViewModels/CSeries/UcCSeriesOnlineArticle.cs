/*
 * Configures a live C-Series bus in a Windows Forms panel, with a diagram that draws one picture
 * per coupler and a tree that lists every module, sub-modules included. The host form passes its
 * ribbon items in through the Ini setters before calling IniNavEnable. IniNavEnable then puts
 * those items into the not-connected state. On load, an empty horizontal container becomes the
 * diagram's first item, and DiagramPaint later fills it from _CSeriesBusChildList. The diagram's
 * selection handler and the flags _isInternalSelection, _isUpdatingFromTreeList and IsModuleNull
 * keep the two views selecting the same module without re-triggering each other. IniModuleList
 * replaces the bus with a new empty one, and IniLanguage switches every caption, sub-panel and tag
 * list to the chosen language.
 */
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.CSeries;
using Fentavex.idesigner.Models;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using HslCommunication.ModBus;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static DevExpress.XtraEditors.Mask.MaskSettings;
using DateTime = System.DateTime;
using Orientation = System.Windows.Forms.Orientation;
using Timer = System.Windows.Forms.Timer;

namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal partial class UcCSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// The module focused in the tree; when the diagram's selection is emptied, the selection
        /// handler reads it to decide which picture to select again.
        /// </summary>
        CSeriesBusChild CurFocusChild; //同TreeList
        RibbonControl m_RibbonControl;
        BarStaticItem m_BarStatus;
        BarEditItem m_BarProgress;
        BackgroundWorker m_BackgroundWorker;
        BarButtonItem m_BtnCommMode;
        BarCheckItem m_CheckItemCommAuto;
        BarCheckItem m_CheckItemCommCustom;
        BarButtonItem m_BtnCommInfo;
        BarButtonItem m_BtnConnect;
        BarButtonItem m_BtnDisConnect;
        BarButtonItem m_BtnSystemON;
        BarButtonItem m_BtnSystemOFF;
        BarButtonItem m_BtnAddressing;
        BarButtonItem m_BtnUpload;
        BarButtonItem m_BtnUploadAll;
        BarButtonItem m_BtnReload;
        BarButtonItem m_BtnOnlineIO;
        BarButtonItem m_BtnFactory_Reset;
        BarButtonItem m_BtnFirmwareDetect;
        BarButtonItem m_BtnFirmwareUpdate;
        BarButtonItem m_BtnTagInfo;
        BarButtonItem m_BtnSubModuleManager;
        BarButtonItem m_BtnMonitor;
        BarButtonItem m_BtnConfigurationFileDownload;
        BarButtonItem m_BtnModuleSettingExport;
        BarButtonItem m_BtnModuleSettingImport;
        BarButtonItem m_BtnAllModuleSettingImport;
        BarButtonItem m_BtnAllModuleSettingExport;
        /// <summary>
        /// The horizontal container holding one picture per coupler; it is always
        /// dc_ModulePlan.Items[0], which DiagramPaint and the selection handler rely on when they
        /// cast that item.
        /// </summary>
        DiagramList _ModuleList;
        /// <summary>
        /// Set while the selection handler itself selects a picture, so the nested SelectionChanged
        /// that this raises returns at once instead of syncing again.
        /// </summary>
        bool _isInternalSelection = false;
        Language_ENUM m_CurrentLanguage;
        Language_ENUM m_CurrentLanguage_Original;
        private Article_Model tempLangModel;
        ProjectMessage_Model m_ProjectMessage_Model;
        LocalMessage_Model m_LocalMessage_Model;
        LocalLog_Model m_LocalLog_Model;
        public ModbusRTUCtx m_ModbusCtx;
        /// <summary>
        /// After IniModuleList this is the bus just added to FmMain.m_CSeriesOnlineBus, and
        /// _CSeriesBusChildList is the very list inside it, so adding a child through either one
        /// also shows in the tree bound to that list.
        /// </summary>
        public CSeriesBus _CSeriesBus = new CSeriesBus();
        private List<CSeriesBusChild> _CSeriesBusChildList = new List<CSeriesBusChild>();
        private List<CSeriesBusChild> _CSeriesBusChildList_Backup = new List<CSeriesBusChild>();
        C_Firmware m_Firmware;
        C_General m_General;
        C_Analog m_Analog;
        C_SP01 m_SP01T;
        C_RT m_RT;
        C_HC m_HC;
        nint EtherCAThandle;
        public SystemStatus CurSystemStatus = (SystemStatus)(0xff);
        /// <summary>
        /// While true, diagram selection changes are ignored entirely, so a selection driven from
        /// the tree is not echoed back to it.
        /// </summary>
        bool _isUpdatingFromTreeList = false;
        bool _isSwitchingModule = false;
        bool _isPolling = false;
        /// <summary>
        /// Set true by DeleteModuleList; while true, an emptied diagram selection is left empty
        /// rather than restored from the focused module.
        /// </summary>
        private bool IsModuleNull;
        private LayoutControlItem _currentSettingLayoutItem = null;
        public bool IsReadCouplerSettings = false;
        public bool IsReadSlaveSettings = false;
        LayoutControlItem lyCoupler = new LayoutControlItem();
        LayoutControlItem lyDigital = new LayoutControlItem();
        LayoutControlItem lyAnalog = new LayoutControlItem();
        LayoutControlItem lyRT = new LayoutControlItem();
        LayoutControlItem lySP01T = new LayoutControlItem();
        LayoutControlItem lySubModule = new LayoutControlItem();
        LayoutControlItem lyHC = new LayoutControlItem();
        Coupler_Plus ucCoupler_Plus;
        Digital_Plus ucDigital_Plus;
        Analog_Plus ucAnalog_Plus;
        RTD_Plus ucRTD_Plus;
        ModbusRTU_Plus ucSP01T_Plus;
        SubModule_Plus ucSubModule_Plus;
        HC_Plus ucHC_Plus;
        /// <summary>
        /// Bound as the log grid's data source in IniLanguage, so entries added here appear in that
        /// grid.
        /// </summary>
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();
        List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
        int readBinLength;
        byte[] readBinData;
        public FileStream m_FS;
        public BinaryReader m_BR;
        byte CurrentCMD14State;
        string m_CurrentProcessTag = string.Empty;
        bool m_UnlockFirmwareVer;
        bool IsBackgroundWorking;
        int ProgressPercentage;
        List<CSeriesBusChild> UpdateCSeriesBusChildList;
        byte CurrentUpdatingID;
        string m_DownloadPath = string.Empty;
        string m_SourcePath = string.Empty;
        List<CSeriesBusChild> cSeriesProjectBus;
        /// <summary>
        /// Static, so every instance sees the GUID of the bus most recently created by
        /// IniModuleList.
        /// </summary>
        public static string EditBusGuid;

        const string DiscordWebhookUrl = "https://discord.com/api/webhooks/<webhook-id>/<webhook-token>";
        const string IPPattern = @"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        const string MaskPattern = @"^(((255\.){3}(255|254|252|248|240|224|192|128))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";


        bool _hideTrialMsg;
        bool _hideFirmareUpdateMsg;

        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlGroup gpModuleSetting;
        private LayoutControlGroup gpModuleList;
        private LayoutControlGroup layoutControlGroup8;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlGroup gpModuleConfiguration;
        private GridControl uploadLog1;
        private GridView LogView1;
        private GridColumn colOID1;
        private GridColumn colicon1;
        private GridColumn colLogTime1;
        private GridColumn colLogLevel1;
        private LayoutControlGroup gpLog;
        private LayoutControlItem layoutControlItem4;
        private SplitterItem splitterItem1;
        private SvgImageCollection svgImageCollection1;
        private SplitterItem splitterItem3;
        private DiagramControlEx dc_ModulePlan;
        private LayoutControlItem layoutControlItem2;
        private Timer timer1;
        private SplitterItem splitterItem4;
        public TreeList moduleTreeList;
        private TreeListColumn tColModubleName;
        private TreeListColumn tcolModbusID;
        private LayoutControlItem layoutControlItem3;
        private SplashScreenManager splashScreenManager1;
        private BarManager OfflineModuleBarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu OfflineModulePopupMenu;

        /// <summary>
        /// Builds only the designer controls; the diagram container is added later by the Load
        /// handler, so DiagramPaint must not run before the control has loaded.
        /// </summary>
        public UcCSeriesOnlineArticle()
        {
            InitializeComponent();

        }

        #region 刷新模組
        /// <summary>
        /// Adds the empty module container to the diagram, which makes it Items[0] before anything
        /// is drawn.
        /// </summary>
        private void ucCSeriesOnlineArticlePlus_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }
        #endregion 刷新模組

        #region 按鈕事件

        /// <summary>
        /// Each Ini setter stores a ribbon or status item owned by the host form; all of the button
        /// and check setters must be called before IniNavEnable, which dereferences every stored
        /// item and would throw on one still null.
        /// </summary>
        public void IniRibbonControl(RibbonControl ribbonControl)
        {
            m_RibbonControl = ribbonControl;
        }
        public void IniBarStatus(BarStaticItem barStatus)
        {
            m_BarStatus = barStatus;
        }
        public void IniBarProgress(BarEditItem barProgresss)
        {
            m_BarProgress = barProgresss;
        }

        public void IniBackgroundWorker(BackgroundWorker backgroundWorker)
        {
            m_BackgroundWorker = backgroundWorker;
        }

        public void IniBtnCommMode(BarButtonItem btnCommMode)
        {
            m_BtnCommMode = btnCommMode;
        }
        public void IniCheckItemCommAuto(BarCheckItem checkItemCommAuto)
        {
            m_CheckItemCommAuto = checkItemCommAuto;
        }
        public void IniCheckItemCommCustom(BarCheckItem checkItemCommCustom)
        {
            m_CheckItemCommCustom = checkItemCommCustom;
        }
        public void IniBtnCommInfo(BarButtonItem btnCommInfo)
        {
            m_BtnCommInfo = btnCommInfo;
        }

        public void IniBtnConnect(BarButtonItem btnConnect)
        {
            m_BtnConnect = btnConnect;
        }
        public void IniBtnDisConnect(BarButtonItem btnDisConnect)
        {
            m_BtnDisConnect = btnDisConnect;
        }
        public void IniBtnSystemON(BarButtonItem btnSystemON)
        {
            m_BtnSystemON = btnSystemON;
        }
        public void IniBtnSystemOFF(BarButtonItem btnSystemOFF)
        {
            m_BtnSystemOFF = btnSystemOFF;
        }
        public void IniBtnSystemAddressing(BarButtonItem btnSystemAddressing)
        {
            m_BtnAddressing = btnSystemAddressing;
        }
        public void IniBtnUpload(BarButtonItem btnUpload)
        {
            m_BtnUpload = btnUpload;
        }
        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            m_BtnUploadAll = btnUploadAll;
        }

        public void IniBtnReload(BarButtonItem btnReload)
        {
            m_BtnReload = btnReload;
        }

        public void IniBtnOnlineIO(BarButtonItem btnOnlineIO)
        {
            m_BtnOnlineIO = btnOnlineIO;
        }
        public void IniBtnFactoryReset(BarButtonItem btnFactoryReset)
        {
            m_BtnFactory_Reset = btnFactoryReset;
        }
        public void IniBtnFirmwareDetect(BarButtonItem btnFirmwareDetect)
        {
            m_BtnFirmwareDetect = btnFirmwareDetect;
        }
        public void IniBtnFirmwareUpdate(BarButtonItem btnFirmwareUpdate)
        {
            m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }
        public void IniBtnTagInfo(BarButtonItem btnTagInfo)
        {
            m_BtnTagInfo = btnTagInfo;
        }
        public void IniBtnSubModuleManager(BarButtonItem btnSubModuleManager)
        {
            m_BtnSubModuleManager = btnSubModuleManager;
        }
        public void IniBtnMonitor(BarButtonItem btnMonitor)
        {
            m_BtnMonitor = btnMonitor;
        }
        public void IniBtnConfigurationFileDownload(BarButtonItem btnConfigurationFileDownload)
        {
            m_BtnConfigurationFileDownload = btnConfigurationFileDownload;
        }
        public void IniBtnModuleSettingExport(BarButtonItem btnModuleSettingExport)
        {
            m_BtnModuleSettingExport = btnModuleSettingExport;
        }
        public void IniBtnModuleSettingImport(BarButtonItem btnModuleSettingImport)
        {
            m_BtnModuleSettingImport = btnModuleSettingImport;
        }
        public void IniBtnAllModuleSettingImport(BarButtonItem btnAllModuleSettingImport)
        {
            m_BtnAllModuleSettingImport = btnAllModuleSettingImport;
        }
        public void IniBtnAllModuleSettingExport(BarButtonItem btnAllModuleSettingExport)
        {
            m_BtnAllModuleSettingExport = btnAllModuleSettingExport;
        }
        /// <summary>
        /// Sets the not-connected ribbon state: only the communication mode items and Connect are
        /// usable, and every device command stays disabled.
        /// </summary>
        public void IniNavEnable()
        {
            m_BtnCommMode.Enabled = true;
            // The auto and custom check items are set opposite to each other from the saved
            // setting, and the communication info button is enabled only in custom mode.
            if (Properties.Settings.Default.CSeriesCommAutoMode)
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

            m_BtnConnect.Enabled = true;
            m_BtnDisConnect.Enabled = false;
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
        #endregion 按鈕事件

        #region 模組選取
        public void IniModuleConfigurationList()
        {

            _ModuleList = new DiagramList();
            _ModuleList.Position = new PointFloat(0, 0);
            _ModuleList.Shape = DevExpress.Diagram.Core.StandardContainers.Classic;
            _ModuleList.Height = 250;
            // Width follows the diagram's width at the moment of the call and is not updated on
            // later resizes; a 1000-unit-wide diagram gives a 600-unit container.
            _ModuleList.Width = dc_ModulePlan.Width * 0.6f;
            _ModuleList.X = 5;
            _ModuleList.Y = 5;
            _ModuleList.Orientation = Orientation.Horizontal;
            _ModuleList.Appearance.BorderColor = Color.Transparent;
            _ModuleList.Padding = new Padding(10);

            // With every permission off, the frame itself cannot be moved, deleted or selected, so
            // only the pictures placed inside it take part in selection.
            _ModuleList.CanCopy = false;
            _ModuleList.CanDelete = false;
            _ModuleList.CanEdit = false;
            _ModuleList.CanMove = false;
            _ModuleList.CanResize = false;
            _ModuleList.CanRotate = false;
            _ModuleList.CanSelect = false;

            // Restores the zoom that the size and zoom handlers last stored, so a rebuilt diagram
            // keeps the user's zoom.
            dc_ModulePlan.OptionsView.ZoomFactor = Properties.Settings.Default.CSeriesModuleZoomFactor;
            // Added while the diagram holds no other item, which is what makes this container
            // Items[0].
            dc_ModulePlan.Items.Add(_ModuleList);
        }


        /// <summary>
        /// 當模組圖控件大小改變時捲回原點並記錄縮放比例
        /// </summary>
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {

            // Scrolls back to the top-left so the module row stays in view, and stores the zoom so
            // the next IniModuleConfigurationList restores it.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top);
            Properties.Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;

        }

        /// <summary>
        /// Same scroll-and-store step as the size handler, triggered here by a zoom change.
        /// </summary>
        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top);
            Properties.Settings.Default.CSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }

        /// <summary>
        /// Keeps diagram and tree in step. A selected picture focuses the tree node with the same
        /// ID. An emptied selection is filled again with the picture of the module focused in the
        /// tree, so clicking empty diagram space does not leave the focused module unhighlighted.
        /// </summary>
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            if (_isInternalSelection) return;
            if (_isUpdatingFromTreeList) return;

            // 取得你目前在模組圖上選取到的單一項目
            var selectedItem = dc_ModulePlan.PrimarySelection;

            if (selectedItem != null)
            {
                // 嘗試把 Tag 轉成你先前塞進去的 ModulePictureInfo_Model
                var picInfo = selectedItem.Tag as ModulePictureInfo_Model;

                // 如果 Tag 存在並且它是一個有效的 Module (有 ID)
                if (picInfo?.ID != null)
                {
                    // 透過該 Module 的 ID 去反查左側 moduleTreeList 所對應的節點
                    var node = moduleTreeList.FindNodeByFieldValue("ID", picInfo.ID);

                    if (node != null)
                    {
                        // Assigns only on a real change, so focusing the node already focused
                        // raises no extra focus event.
                        if (moduleTreeList.FocusedNode != node)
                        {
                            moduleTreeList.FocusedNode = node;
                        }

                        if (node.ParentNode != null)
                        {
                            // Expands the parent so the newly focused node is visible in the tree.
                            node.ParentNode.Expanded = true; // 確保子節點可見
                        }
                    }
                }
            }

            // 如果模組列表是空的，不要檢查連線或套設定
            else if (!IsModuleNull)
            {
                // Reached only when nothing is selected and the module list has not been cleared.
                CSeriesBusChild moduleInfo = CurFocusChild;

                // 🔴 1. 防護措施加在這裡！確保有拿到模組，且連線圖裡確實有畫模組
                if (moduleInfo != null && dc_ModulePlan.Items.Count > 0)
                {
                    // The cast holds because IniModuleConfigurationList adds the container first;
                    // an empty container means no pictures are drawn yet, so there is nothing to
                    // restore.
                    DiagramList moduleList = (DiagramList)dc_ModulePlan.Items[0];

                    // 🔴 2. 確保模組圖表裡真的有模組框
                    if (moduleList.Items.Count == 0)
                    {
                        return;
                    }

                    string modeuleID = moduleInfo.ID;

                    // Sub-modules get no picture (DiagramPaint skips names containing "Sub"), so
                    // the picture of the tree parent is used instead: a focused sub-module under a
                    // coupler with ID X selects the picture tagged X.
                    if (moduleInfo.Name.Contains("Sub"))
                    {
                        var node = moduleTreeList.FocusedNode;
                        if (node != null && node.ParentNode != null)
                        {
                            var parentModule =
                                moduleTreeList.GetDataRecordByNode(node.ParentNode)
                                as CSeriesBusChild;

                            if (parentModule != null)
                            {
                                modeuleID = parentModule.ID;
                            }
                        }
                    }

                    // 尋找對應的 DiagramItem
                    DiagramItem targetItem = null;
                    // Linear search by ID, stopping at the first match; if IDs repeat, the
                    // leftmost picture wins.
                    foreach (DiagramItem module in moduleList.Items)
                    {
                        if ((module.Tag as ModulePictureInfo_Model)?.ID == modeuleID)
                        {
                            targetItem = module;
                            break;
                        }
                    }

                    // 防呆檢查：保留這段檢查可以有效防禦切換專案時的記憶體狀態污染
                    if (targetItem != null && dc_ModulePlan.PrimarySelection != targetItem)
                    {
                        // SelectItem raises SelectionChanged again. The flag makes that nested
                        // call return, and finally clears it even if selection throws, so later
                        // user clicks are not ignored.
                        try
                        {
                            _isInternalSelection = true;
                            dc_ModulePlan.SelectItem(targetItem,
                                DevExpress.Diagram.Core.ModifySelectionMode.ReplaceSelection);
                        }
                        finally
                        {
                            _isInternalSelection = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Empties the diagram and rebuilds an empty container at Items[0]. IsModuleNull is set
        /// first so that selection events raised while clearing do not try to restore a picture.
        /// </summary>
        private void DeleteModuleList()
        {
            IsModuleNull = true;

            var diagram = dc_ModulePlan;
            // Batches the removal into one redraw; finally guarantees EndUpdate, otherwise the
            // diagram would stay frozen after an exception.
            diagram.BeginUpdate();
            try
            {
                // Clearing the selection before the items means no removed item remains selected.
                diagram.ClearSelection();
                diagram.Items.Clear();

                _ModuleList = new DiagramList();
            }
            finally
            {
                diagram.EndUpdate();
            }
            // Re-adds the container after the batch, reading the saved zoom and the current width
            // again.
            IniModuleConfigurationList();
        }
        /// <summary>
        /// Appends one picture per coupler, plus an ID label for each, without clearing first, so a
        /// redraw has to follow DeleteModuleList or every picture is duplicated.
        /// </summary>
        public void DiagramPaint()
        {
            // Modules whose name contains "Sub" are excluded here and exist only in the tree.
            var couplerList = _CSeriesBusChildList
                .FindAll(m => !m.Name.Contains("Sub"));
            // Throws if the Load handler has not yet added the container, because Items[0] is then
            // missing or not a DiagramList.
            DiagramList moduleList = (DiagramList)dc_ModulePlan.Items[0];
            dc_ModulePlan.BeginUpdate();
            try
            {
                foreach (var coupler in couplerList)
                {
                    var moduleItem = ModulePicture_Info.CreateModulePic(
                        ENUMS.Feature_ENUM.CSeriesOnlineSetting,
                        coupler.ID,
                        coupler.Name,
                        coupler.CurrentCouplerModel?.AsciiInfo);

                    // Pictures go inside the horizontal container, so they line up left to right
                    // in list order.
                    moduleList.Items.Add(moduleItem);

                    DiagramItem moduleIDItem =
                        ModulePicture_Info.CreateModuleID(moduleItem, coupler.ModbusID, "");

                    // The ID label is added to the diagram itself rather than to the container,
                    // which is why the container is Items[0] but not the diagram's only item.
                    dc_ModulePlan.Items.Add(moduleIDItem);
                }
            }
            finally
            {
                dc_ModulePlan.EndUpdate();
            }

        }
        #endregion 模組選取

        #region LayOut

        /// <summary>
        /// Starts a fresh empty bus. The global online bus list is cleared so it holds only this
        /// bus, and the tree is rebound to the new bus's empty child list.
        /// </summary>
        public void IniModuleList()
        {
            FmMain.m_CSeriesOnlineBus.Clear();

            // 產生亂數GUID並設定專案匯流板名稱及建構子型態
            EditBusGuid = Guid.NewGuid().ToString("N");
            CSeriesBus newCSeriesBus = new CSeriesBus()
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                CSeriesBusChildList = new List<CSeriesBusChild>(),
            };

            FmMain.m_CSeriesOnlineBus.Add(newCSeriesBus);

            _CSeriesBus = newCSeriesBus;

            // An alias, not a copy: children added through _CSeriesBusChildList land in the bus
            // stored in FmMain.m_CSeriesOnlineBus.
            _CSeriesBusChildList = newCSeriesBus.CSeriesBusChildList;

            // Binding to the same list object means the tree shows whatever the bus holds, and
            // ExpandAll opens every parent so sub-modules are visible.
            moduleTreeList.DataSource = _CSeriesBusChildList;

            moduleTreeList.ExpandAll();
        }


        /// <summary>
        /// 頁面語系切換
        /// </summary>
        public void IniLanguage(Language_ENUM language_ENUM)
        {
            // All four language models are loaded before any caption is set; each as-cast yields
            // null if the loader returns another type, and the first caption assignment would then
            // throw.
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

            // Rebinds the log grid to m_Log on every language switch.
            uploadLog1.DataSource = m_Log;

            // Each settings panel switches its own texts to the same language, so the whole page
            // changes together.
            ucAnalog_Plus.IniLanguage(language_ENUM);
            ucCoupler_Plus.IniLanguage(language_ENUM);
            ucDigital_Plus.IniLanguage(language_ENUM);
            ucSP01T_Plus.IniLanguage(language_ENUM);
            ucSubModule_Plus.IniLanguage(language_ENUM);
            ucHC_Plus.IniLanguage(language_ENUM);
            ucRTD_Plus.IniLanguage(language_ENUM);

            // Rebuilds the bus's tag info from the current child list in the new language, so tag
            // texts follow the switch as well.
            _CSeriesBus.TagInfo = Tag_Info.TagInfoGet(_CSeriesBusChildList, language_ENUM);
        }

        #endregion LayOut
    }
}
