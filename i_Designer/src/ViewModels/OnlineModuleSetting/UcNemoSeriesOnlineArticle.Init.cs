/*
 * Drives an online setup screen for a bus of Nemo series modules: it holds the bus being edited
 * and its child list, draws one picture per child inside a horizontal diagram container, and keeps
 * the diagram selection and the module tree list in step. The host must first inject its ribbon
 * items through the Ini setters and then call IniNavEnable, IniModuleSettingLayout and IniService.
 * IniModuleSettingLayout must run before IniLanguage, which calls into the feature control it
 * creates. The Load handler builds the diagram container. DiagramPaint and the selection handler
 * read that container back as the diagram's first item. Log rows go into m_Log, which is bound to
 * the log grid and redrawn after each change.
 */
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.idesigner;
using Fentavex.idesigner.FENTAVEXLib;
using Fentavex.idesigner.FENTAVEXLib.NemoSeries;
using Fentavex.idesigner.Models;
using i_Designer.ENUMS;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.Models.General;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.General;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using i_Designer.Service.TagInfoService.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;

namespace i_Designer.ViewModels.OnlineModuleSetting
{
    public partial class UcNemoSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        //Data
        NemoSeriesBusChild CurFocusChild;
        /// <summary>
        /// Bus being edited. IniModuleList replaces it with a new default bus and points
        /// _NemoSeriesBusChildList at that bus's own child list, so both fields then share one list
        /// instance.
        /// </summary>
        public NemoSeriesBus _NemoSeriesBus = new NemoSeriesBus();
        /// <summary>
        /// Source for DiagramPaint and for the tree list's DataSource. Because it is the same
        /// object as _NemoSeriesBus.NemoSeriesBusChildList after IniModuleList, changes to it show
        /// up in the bus model as well.
        /// </summary>
        private List<NemoSeriesBusChild> _NemoSeriesBusChildList = new List<NemoSeriesBusChild>();
        private List<NemoSeriesBusChild> _NemoSeriesBusChildList_Backup = new List<NemoSeriesBusChild>();
        public SystemStatus CurSystemStatus = SystemStatus.Status_ENUM_RTU;
        /// <summary>
        /// Set by IniModuleList to a new GUID in "N" format (32 hex digits, no hyphens) and stored
        /// as the default bus's BusGUID.
        /// </summary>
        public string EditBusGuid = string.Empty;

        /// <summary>
        /// These ribbon and worker references stay null until the host calls the matching Ini
        /// setter; IniNavEnable dereferences the button fields without null checks.
        /// </summary>
        DevExpress.XtraBars.Ribbon.RibbonControl m_RibbonControl;//Ribbon
        DevExpress.XtraBars.BarStaticItem m_BarStatus;//工具欄狀態顯示
        DevExpress.XtraBars.BarEditItem m_BarProgress;//進度條
        System.ComponentModel.BackgroundWorker m_BackgroundWorker;//背景工作者
        DevExpress.XtraBars.BarButtonItem m_BtnCommMode;//通訊方式選擇
        DevExpress.XtraBars.BarCheckItem m_CheckItemCommAuto;//通訊方式選擇(自動)
        DevExpress.XtraBars.BarCheckItem m_CheckItemCommCustom;//通訊方式選擇(自訂)
        DevExpress.XtraBars.BarButtonItem m_BtnCommInfo;//通訊參數設定
        DevExpress.XtraBars.BarButtonItem m_BtnConnect;//掃描/連接
        DevExpress.XtraBars.BarButtonItem m_BtnDisConnect;//斷開
        DevExpress.XtraBars.BarButtonItem m_BtnSystemON;//啟動
        DevExpress.XtraBars.BarButtonItem m_BtnSystemOFF;//停止
        DevExpress.XtraBars.BarButtonItem m_BtnUpload;//上傳
        DevExpress.XtraBars.BarButtonItem m_BtnUploadAll;//全部上傳
        DevExpress.XtraBars.BarButtonItem m_BtnOnlineCheck;//線上確認
        DevExpress.XtraBars.BarButtonItem m_BtnFactory_Reset;//恢復出廠設定
        DevExpress.XtraBars.BarButtonItem m_BtnFirmwareDetect;//韌體版本偵測
        DevExpress.XtraBars.BarButtonItem m_BtnFirmwareUpdate;//韌體版本更新
        DevExpress.XtraBars.BarButtonItem m_BtnConfigurationFileDownload;//設定檔下載
        DevExpress.XtraBars.BarButtonItem m_BtnReload;////重新載入缺失的模組
        DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingExport;//匯出Feature參數設定
        DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingImport;//匯入Feature參數設定
        /// <summary>
        /// The diagram container that holds the module pictures. IniModuleConfigurationList adds it
        /// to an empty dc_ModulePlan, so it is Items[0], the index DiagramPaint and
        /// ModulePlan_SelectionChanged cast to DiagramList.
        /// </summary>
        private DiagramList _ModuleList;//Diagram模組的容器
        /// <summary>
        /// True only while ModulePlan_SelectionChanged calls SelectItem itself, so the selection
        /// event that call raises returns at once instead of recursing.
        /// </summary>
        private bool _isInternalSelection;

        //Language
        private i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage = ENUMS.LanguageSwitch.Language_ENUM.zh_TW;
        /// <summary>
        /// Language the existing log texts are in; LogLangSwitch looks up each entry's text in this
        /// language's model to find the matching text in m_CurrentLanguage.
        /// </summary>
        private i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage_Original = ENUMS.LanguageSwitch.Language_ENUM.zh_TW;
        /// <summary>
        /// Caption texts for the current language, filled by IniLanguage; null until then, so
        /// IniLanguage must run before anything reads it.
        /// </summary>
        private Article_Model tempLangModel;
        private ProjectMessage_Model m_ProjectMessage_Model;
        private LocalMessage_Model m_LocalMessage_Model;
        private LocalLog_Model m_LocalLog_Model;

        //Feature
        NemoSeries_Digital ucNemoSeries_Digital;
        /// <summary>
        /// Starts as an empty layout item and is replaced by the item IniModuleSettingLayout adds
        /// to gpModuleSetting.
        /// </summary>
        DevExpress.XtraLayout.LayoutControlItem lyDetailNemoDigital = new LayoutControlItem();

        //Log
        public List<PrintLog_Model> m_Log = new List<PrintLog_Model>();

        //CommonSoftWare
        public ModbusRTUCtx m_ModbusCtx;
        Nemo_Firmware m_Firmware;
        Nemo_General m_General;

        IntPtr EtherCAThandle;
        /// <summary>
        /// While true, ModulePlan_SelectionChanged ignores diagram selection events raised during a
        /// tree-list-driven update.
        /// </summary>
        Boolean _isUpdatingFromTreeList = false; // 防止循環更新
        /// <summary>
        /// Set by DeleteModuleList before it clears the diagram; while true, an empty diagram
        /// selection is not turned back into a selection of CurFocusChild.
        /// </summary>
        bool IsModuleNull = false;
        bool IsReadCouplerSettings = false;
        bool IsReadSlaveSettings = false;
        int tryTimes = 3;//斷線重測次數

        List<SlaveModuleInfo_Model> m_SlaveInfoList = new List<SlaveModuleInfo_Model>();
        List<NemoSeriesBusChild> UpdateNemoSeriesBusChildList;
        string m_CurrentProcessTag = string.Empty;
        string m_DownloadPath = string.Empty;
        string m_SourcePath = string.Empty;
        byte CurrentUpdatingID = 0;
        int readBinLength = 0;
        public FileStream m_FS;
        public BinaryReader m_BR;
        byte[] readBinData;
        byte CurrentCMD14State;//CMD0x14運作狀態
        bool m_UnlockFirmwareVer;
        byte FirmwareUpdateErrorCode;
        string FirmwareUpdateErrorReason;
        bool IsBackgroundWorking = false;
        int ProgressPercentage = 0;
        const string DiscordWebhookUrl = "https://discord.com/api/webhooks/YOUR_WEBHOOK_ID/YOUR_WEBHOOK_TOKEN";
        const string IPPattern = @"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])" +
                          @"(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        const string MaskPattern = @"^(((255\.){3}(255|254|252|248|240|224|192|128))|" +
                             @"((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|" +
                              @"((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|" +
                              @"((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";
        bool _hideTrialMsg = false;
        bool _hideFirmareUpdateMsg = false;

        List<NemoSeriesBusChild> nemoSeriesProjectBus;

        //Controls
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleList;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup gpModuleConfiguration;
        private DevExpress.XtraGrid.GridControl uploadLog1;
        private DevExpress.XtraGrid.Views.Grid.GridView LogView1;
        private DevExpress.XtraGrid.Columns.GridColumn colOID1;
        private DevExpress.XtraGrid.Columns.GridColumn colicon1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel1;
        private DevExpress.XtraLayout.LayoutControlGroup gpLog;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DiagramControlEx dc_ModulePlan;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraLayout.SplitterItem splitterItem4;
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;

        #region Constructor
        /// <summary>
        /// Only builds the designer controls; data, services, layout and language are set later
        /// through the Ini methods.
        /// </summary>
        public UcNemoSeriesOnlineArticle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the empty diagram container on load; DiagramPaint fails if it runs before this,
        /// because it reads dc_ModulePlan.Items[0].
        /// </summary>
        private void ucNemoSeriesOnlineArticle_Load(object sender, EventArgs e)
        {
            IniModuleConfigurationList();
        }
        #endregion

        #region Nav

        /// <summary>
        /// Each Ini setter below only stores the host's reference; nothing is checked, so a missing
        /// call shows up as a null reference in IniNavEnable.
        /// </summary>
        public void IniRibbonControl(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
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

        public void IniBackgroundWorker(System.ComponentModel.BackgroundWorker backgroundWorker)
        {
            this.m_BackgroundWorker = backgroundWorker;
        }

        public void IniBtnCommMode(BarButtonItem btnCommMode)
        {
            this.m_BtnCommMode = btnCommMode;
        }

        public void IniCheckItemCommAuto(BarCheckItem checkItemCommAuto)
        {
            this.m_CheckItemCommAuto = checkItemCommAuto;
        }

        public void IniCheckItemCommCustom(BarCheckItem checkItemCommCustom)
        {
            this.m_CheckItemCommCustom = checkItemCommCustom;
        }

        public void IniBtnCommInfo(BarButtonItem btnCommInfo)
        {
            this.m_BtnCommInfo = btnCommInfo;
        }

        public void IniBtnConnect(BarButtonItem btnConnect)
        {
            this.m_BtnConnect = btnConnect;
        }

        public void IniBtnDisConnect(BarButtonItem btnDisConnect)
        {
            this.m_BtnDisConnect = btnDisConnect;
        }

        public void IniBtnSystemON(BarButtonItem btnSystemON)
        {
            this.m_BtnSystemON = btnSystemON;
        }

        public void IniBtnSystemOFF(BarButtonItem btnSystemOFF)
        {
            this.m_BtnSystemOFF = btnSystemOFF;
        }

        public void IniBtnUpload(BarButtonItem btnUpload)
        {
            this.m_BtnUpload = btnUpload;
        }

        public void IniBtnUploadAll(BarButtonItem btnUploadAll)
        {
            this.m_BtnUploadAll = btnUploadAll;
        }

        public void IniBtnOnlineIO(BarButtonItem btnOnlineCheck)
        {
            this.m_BtnOnlineCheck = btnOnlineCheck;
        }

        public void IniBtnFactoryReset(BarButtonItem btnFactoryReset)
        {
            this.m_BtnFactory_Reset = btnFactoryReset;
        }

        public void IniBtnFirmwareDetect(BarButtonItem btnFirmwareDetect)
        {
            this.m_BtnFirmwareDetect = btnFirmwareDetect;
        }

        public void IniBtnFirmwareUpdate(BarButtonItem btnFirmwareUpdate)
        {
            this.m_BtnFirmwareUpdate = btnFirmwareUpdate;
        }

        public void IniBtnConfigurationFileDownload(BarButtonItem btnConfigurationFileDownload)
        {
            this.m_BtnConfigurationFileDownload = btnConfigurationFileDownload;
        }

        public void IniBtnReload(BarButtonItem btnReload)
        {
            this.m_BtnReload = btnReload;
        }

        public void IniBtnModuleSettingExport(BarButtonItem btnModuleSettingExport)
        {
            this.m_BtnModuleSettingExport = btnModuleSettingExport;
        }

        public void IniBtnModuleSettingImport(BarButtonItem btnModuleSettingImport)
        {
            this.m_BtnModuleSettingImport = btnModuleSettingImport;
        }

        /// <summary>
        /// Puts the ribbon into its disconnected state: the comm mode and connect buttons are
        /// enabled, and every device action (upload, firmware, reset, import/export and so on) is
        /// disabled.
        /// </summary>
        public void IniNavEnable()
        {
            m_BtnCommMode.Enabled = true;
            // The saved comm mode setting decides which of the two check items is ticked; they are
            // kept mutually exclusive, and the comm parameter button is enabled only in custom
            // mode.
            if (i_Designer.Properties.Settings.Default.NemoSeriesCommAutoMode == true)
            {
                this.m_CheckItemCommAuto.Checked = true;
                this.m_CheckItemCommCustom.Checked = false;
                m_BtnCommInfo.Enabled = false;
            }
            else
            {
                this.m_CheckItemCommAuto.Checked = false;
                this.m_CheckItemCommCustom.Checked = true;
                m_BtnCommInfo.Enabled = true;
            }
            m_BtnConnect.Enabled = true;
            m_BtnDisConnect.Enabled = false;
            m_BtnSystemON.Enabled = false;
            m_BtnSystemOFF.Enabled = false;
            m_BtnUpload.Enabled = false;
            m_BtnUploadAll.Enabled = false;
            m_BtnReload.Enabled = false;
            m_BtnOnlineCheck.Enabled = false;
            m_BtnFactory_Reset.Enabled = false;
            m_BtnFirmwareDetect.Enabled = false;
            m_BtnFirmwareUpdate.Enabled = false;
            m_BtnConfigurationFileDownload.Enabled = false;
            m_BtnModuleSettingImport.Enabled = false;
            m_BtnModuleSettingExport.Enabled = false;
        }
        #endregion

        #region Function
        // 建立模組設定列表
        public void IniModuleConfigurationList()
        {
            // Position is 5,5, and the height of 250 is a starting size. Width is 60% of the
            // diagram control's current pixel width, for example 600 for a 1000-pixel control.
            // Horizontal orientation makes pictures added by DiagramPaint line up left to right.
            _ModuleList = new DiagramList
            {
                Position = new DevExpress.Utils.PointFloat(0, 0),
                Shape = DevExpress.Diagram.Core.StandardContainers.Classic,
                Height = 250, // 由暫時大小開始
                Width = (dc_ModulePlan.Width * 0.6f), // 隨便先
                X = 5,
                Y = 5,
                /* 列表請選擇橫向 */
                Orientation = Orientation.Horizontal
            };

            // Locks the container so the user cannot select, move, resize or delete it; it
            // therefore never becomes the primary selection handled in
            // ModulePlan_SelectionChanged.
            _ModuleList.Appearance.BorderColor = Color.Transparent;
            _ModuleList.Padding = new System.Windows.Forms.Padding(10);
            _ModuleList.CanCopy = false;
            _ModuleList.CanDelete = false;
            _ModuleList.CanEdit = false;
            _ModuleList.CanMove = false;
            _ModuleList.CanResize = false;
            _ModuleList.CanRotate = false;
            _ModuleList.CanSelect = false;
            // Restores the zoom saved in settings; the size and zoom handlers write the current
            // value back.
            dc_ModulePlan.OptionsView.ZoomFactor = i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor;
            // When the diagram is empty (first load, or after DeleteModuleList cleared it), this
            // container becomes Items[0].
            dc_ModulePlan.Items.Add(_ModuleList);
        }

        // 畫板事件 : 當畫布區域的大小變化時，執行此一程式區段
        private void ModulePlan_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the view anchored at the top-left corner and stores the current zoom in
            // settings so the next IniModuleConfigurationList restores it.
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// 當使用者變更列表Zoom時，執行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModulePlan_ZoomFactorChanged(object sender, DiagramZoomFactorChangedEventArgs e)
        {
            //每一次的Zoom在縮放時，都會對齊Diagram左上角
            dc_ModulePlan.ScrollToPoint(new PointFloat(0, 0), HorzAlignment.Near, VertAlignment.Top);
            // Stores the new zoom in settings so IniModuleConfigurationList can restore it later.
            i_Designer.Properties.Settings.Default.NemoSeriesModuleZoomFactor = dc_ModulePlan.OptionsView.ZoomFactor;
        }
        /// <summary>
        /// Diagram控制項的選取事件
        /// </summary>
        /// <param name="sender"></param> Diagram元素
        /// <param name="e"></param> 變更
        private void ModulePlan_SelectionChanged(object sender, DiagramSelectionChangedEventArgs e)
        {
            // Two guards stop this handler from reacting to selections made by itself or by the
            // tree list, which would otherwise bounce the selection back and forth.
            if (_isInternalSelection) return;
            if (_isUpdatingFromTreeList) return;
            // Three cases: a selected item focuses its tree node; an empty selection while modules
            // exist and a child is focused reselects that child's picture; anything else does
            // nothing.
            DiagramItem d = dc_ModulePlan.PrimarySelection;
            if (d != null)
            {
                // A null Tag gives a null model, and the else branch returns; a Tag of any other
                // type throws InvalidCastException.
                ModulePictureInfo_Model m = (ModulePictureInfo_Model)d.Tag;
                if (m?.ID != null)
                {
                    // 找到 TreeList 節點並選取
                    var node = moduleTreeList.FindNodeByFieldValue("ID", m.ID);
                    if (node != null)
                    {
                        moduleTreeList.FocusedNode = node;
                        if (node.ParentNode != null)
                        {
                            node.ParentNode.Expanded = true;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else if (IsModuleNull == false && CurFocusChild != null)
            {
                //防呆
                if (dc_ModulePlan.Items.Count <= 0)
                {
                    return;
                }
                // Relies on the container from IniModuleConfigurationList being the diagram's
                // first item.
                DiagramList Module = (DiagramList)dc_ModulePlan.Items[0];
                if (Module.Items.Count <= 0)
                {
                    return;
                }

                // Linear search of the container's pictures for the one whose ID matches the
                // focused child; the first match wins, and no match leaves the selection empty.
                string targetId = CurFocusChild.ID;
                DiagramItem targetItem = null;
                //設定列表顯示的選取
                foreach (DiagramItem item in Module.Items)
                {
                    var modPic = (ModulePictureInfo_Model)item.Tag;
                    if (modPic?.ID == targetId)
                    {
                        targetItem = item;
                        break;
                    }
                }
                // 3. 選中目標項目
                if (targetItem != null)
                {
                    // The flag is set before SelectItem because SelectItem raises SelectionChanged
                    // again. The finally block resets it even on an exception; if it stayed true,
                    // every later diagram selection would be ignored.
                    try
                    {
                        // 設定標記，防止循環觸發
                        _isInternalSelection = true;

                        dc_ModulePlan.SelectItem(targetItem);
                    }
                    finally
                    {
                        // 確保標記一定會被重置
                        _isInternalSelection = false;
                    }
                }
            }
        }

        // 刪除模組列表
        public void DeleteModuleList()
        {
            // Set before clearing, so any selection event raised while clearing skips the reselect
            // branch of ModulePlan_SelectionChanged.
            IsModuleNull = true;
            // BeginUpdate/EndUpdate batches the clear into one redraw, and the finally block makes
            // sure EndUpdate runs even if clearing throws.
            dc_ModulePlan.BeginUpdate();
            try
            {
                // 清除所有選取狀態
                dc_ModulePlan.ClearSelection();
                // 清空容器內容
                dc_ModulePlan.Items.Clear();

                // 清空 _ModuleList 引用
                _ModuleList = new DiagramList();
            }
            finally
            {
                dc_ModulePlan.EndUpdate();
            }

            // 重新初始化
            IniModuleConfigurationList();
        }


        // 當線上模組成功連線時，繪製各模組的圖示
        public void DiagramPaint()
        {
            // Pictures are appended, not replaced; painting over a container that already holds
            // pictures adds a second set.
            List<NemoSeriesBusChild> nemoSeriesBusChildList = _NemoSeriesBusChildList;
            DiagramList container = (DiagramList)dc_ModulePlan.Items[0];

            foreach (NemoSeriesBusChild nemoSeriesBusChild in nemoSeriesBusChildList)
            {
                // Creates one picture per child in list order; a child with no CurrentNemoModel
                // passes null for the ASCII info through the ?. operator.
                DiagramItem bmi = ModulePicture_Info.CreateModulePic(ENUMS.Feature_ENUM.NemoSeriesOnlineSetting, nemoSeriesBusChild.ID, nemoSeriesBusChild.Name, nemoSeriesBusChild.CurrentNemoModel?.AsciiInfo);
                container.Items.Add(bmi);
                //設定列表顯示的數字
                DiagramItem bmi_ModbusID = ModulePicture_Info.CreateModuleID(bmi, nemoSeriesBusChild.ModbusID, "");
                dc_ModulePlan.Items.Add(bmi_ModbusID);
            }
        }

        // 當線上模組無線上連線時，主動設定匯流排底板
        public void IniModuleList()
        {
            // Clears the shared online bus list on FmMain so it holds only the new default bus
            // created below.
            FmMain.m_NemoSeriesOnlineBus.Clear();
            EditBusGuid = Guid.NewGuid().ToString("N");

            NemoSeriesBus nemoSeriesBusModel = new NemoSeriesBus
            {
                BusGUID = EditBusGuid,
                BusName = "預設總線板",
                BusDescription = "",
                BusActivationPlan = "規劃中",
                NemoSeriesBusChildList = new List<NemoSeriesBusChild>()
            };
            FmMain.m_NemoSeriesOnlineBus.Add(nemoSeriesBusModel);
            _NemoSeriesBus = nemoSeriesBusModel;
            _NemoSeriesBusChildList = nemoSeriesBusModel.NemoSeriesBusChildList;
            // Binds the tree list to the same list instance, so children added to the bus later
            // appear in the tree once the list is refreshed.
            moduleTreeList.DataSource = _NemoSeriesBusChildList;
            moduleTreeList.ExpandAll();
        }

        // 設定語言
        public void IniLanguage(i_Designer.ENUMS.LanguageSwitch.Language_ENUM language_ENUM)
        {
            // Reloads four language models for the new language; all captions below and the
            // TagInfo rebuild use them.
            this.m_CurrentLanguage = language_ENUM;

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

            gpModuleConfiguration.Text = tempLangModel.ModuleConfigurationTitle;

            gpLog.Text = tempLangModel.LogInfoTitle;
            colLogTime1.Caption = tempLangModel.LogInfoDateTime;
            colLogLevel1.Caption = tempLangModel.LogInfoDescription;

            // Rebinds the log grid to m_Log so it shows the current entries after the caption
            // change.
            uploadLog1.DataSource = m_Log;

            //Feature語言設定
            ucNemoSeries_Digital.IniLanguage(language_ENUM);

            // Rebuilds the bus's tag information from the current children in the new language.
            _NemoSeriesBus.TagInfo = Tag_Info.TagInfoGet(_NemoSeriesBusChildList, language_ENUM);
        }

        // 模組參數設定區布局
        public void IniModuleSettingLayout()
        {
            // Adds the digital settings control to the module setting group and hides it to the
            // customization list, so it is not shown when the layout first appears.
            ucNemoSeries_Digital = new NemoSeries_Digital();
            lyDetailNemoDigital = this.gpModuleSetting.AddItem("NemoController", ucNemoSeries_Digital);
            lyDetailNemoDigital.TextVisible = false;
            lyDetailNemoDigital.HideToCustomization();
        }

        // 建立通訊服務
        public void IniService()
        {
            // The firmware and general helpers get the same ModbusRTUCtx instance, so they share
            // one communication context.
            m_ModbusCtx = new ModbusRTUCtx();

            m_Firmware = new Nemo_Firmware(m_ModbusCtx);
            m_General = new Nemo_General(m_ModbusCtx);
        }

        // 建立狀態列表
        public void IniLogLayout()
        {
            // Maps each log level to an image index in svgImageCollection1: INFO shows image 0,
            // WARNING image 1 and ERROR image 2.
            RepositoryItemImageComboBox imageCmb = new RepositoryItemImageComboBox();//icon
            uploadLog1.RepositoryItems.Add(imageCmb);
            //設定保持此圖片集合中的圖片可被 ImageComboBoxEdit中的選項使用。
            imageCmb.Items.AddRange(new[]{
                new ImageComboBoxItem{Value = i_Designer.ENUMS.PrintLog.LogLevel.INFO,ImageIndex =0 },
                new ImageComboBoxItem{Value = i_Designer.ENUMS.PrintLog.LogLevel.WARNING,ImageIndex =1 },
                new ImageComboBoxItem{Value = i_Designer.ENUMS.PrintLog.LogLevel.ERROR,ImageIndex =2 },
            });
            imageCmb.SmallImages = svgImageCollection1;
            imageCmb.SvgImageColorizationMode = SvgImageColorizationMode.Full;
            imageCmb.GlyphAlignment = HorzAlignment.Center;
            colicon1.ColumnEdit = imageCmb;

            // A memo editor with word wrap lets long log messages span several lines in the
            // description column.
            RepositoryItemMemoEdit memoRepo = new RepositoryItemMemoEdit();//文字換行
            memoRepo.WordWrap = true;
            uploadLog1.RepositoryItems.Add(memoRepo);
            colLogLevel1.ColumnEdit = memoRepo;

            uploadLog1.DataSource = m_Log;
        }

        // 狀態列表列印紀錄
        //  - 參數<LogLevel, String> : 紀錄等級與內容訊息
        public void PrintLog(i_Designer.ENUMS.PrintLog.LogLevel logLevel, string content)
        {
            // OID is 1-based and follows insertion order; the third entry added gets OID 3. The
            // time is stored as a 24-hour text stamp.
            m_Log.Add(new PrintLog_Model()
            {
                OID = m_Log.Count + 1,
                LogTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                LogLevel = logLevel,
                Content = content
            });

            // m_Log is a plain List, which does not notify the grid of changes, so the grid is
            // refreshed by hand.
            uploadLog1.RefreshDataSource();

            // 捲動到最新項目
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        // 狀態列表語言更新
        private void LogLangSwitch()
        {
            // Translates existing log lines by finding a string property of the original-language
            // model whose text equals the entry exactly, then copying the same property's text
            // from the current model. The first matching property wins, and lines with any extra
            // or formatted text stay as they are.
            var LocalMessageModel_Original = new LocalLog_Info().DoLanguage(m_CurrentLanguage_Original) as LocalLog_Model;
            var props_LocalMessageModel = typeof(LocalLog_Model).GetProperties();
            foreach (var item in m_Log)
            {
                foreach (var property in props_LocalMessageModel)
                {
                    string loginfo = property.GetValue(LocalMessageModel_Original) as string;
                    if (item.Content == loginfo)
                    {
                        string loginfoSwitch = property.GetValue(m_LocalLog_Model) as string;
                        item.Content = loginfoSwitch;
                        break;
                    }
                }
            }

            uploadLog1.RefreshDataSource();
            LogView1.RefreshData();

            // 捲動到最新項目
            LogView1.FocusedRowHandle = LogView1.GetRowHandle(LogView1.RowCount - 1);
        }

        // 開啟視窗 : 通訊參數
        public void ConnectCommInfo()
        {
            // Shows the comm parameter dialog modally in the current language; the dialog's result
            // is not read here.
            FmOnlineCommInfo form = new FmOnlineCommInfo();
            form.IniLanguage(m_CurrentLanguage);
            form.ShowDialog();
        }
        #endregion
    }
}
