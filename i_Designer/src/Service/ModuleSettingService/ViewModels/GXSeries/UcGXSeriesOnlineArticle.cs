/*
 * Holds the state behind an online configuration panel for bus-connected I/O modules: layout
 * groups, a module tree, a diagram, a log grid, ribbon and bar buttons, and objects named after
 * the station protocols. Every settings view and protocol helper is created once by a field
 * initializer when the control is built, and it lives as long as the control. Boolean flags,
 * transfer buffers and counters are plain instance fields, so every handler in this control reads
 * and writes the same copies. Dispose releases the designer container first and then the base
 * control.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Diagram.Core;
using DevExpress.XtraDiagram;
using DevExpress.XtraGrid.Columns;
using Fentavex.idesigner.FENTAVEXLib;
using DevExpress.XtraEditors.Controls;
using Fentavex.idesigner.FENTAVEXLib.GXSeries;
using DevExpress.XtraBars;
using i_Designer.Service.LanguageSwitchService.Models.General;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram.Ribbon;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System.IO;
using System.Net.Http;
using i_Designer.Service.ModuleSettingService.ViewModels.Module;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using File = System.IO.File;
using System.Text.Json;

namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : XtraUserControl
    {
        /// <summary>
        /// Called with true from Dispose() and with false from a finalizer, and only the true path
        /// touches managed objects. The container holds only the components registered with it, so
        /// controls placed on the panel are released by base.Dispose through the Controls
        /// collection instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check keeps Dispose from throwing if the container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs even when disposing is false, so the base control can still free its
            // window handle. Calling it last lets the owned components go first while the control
            // still exists.
            base.Dispose(disposing);
        }

        DevExpress.XtraLayout.LayoutControl layoutControl1;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        DevExpress.XtraLayout.LayoutControlGroup gpModuleSetting;
        DevExpress.XtraLayout.LayoutControlGroup gpModuleList;
        DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        DevExpress.XtraLayout.LayoutControlGroup gpModuleConfiguration;
        DevExpress.XtraGrid.GridControl uploadLog1;
        DevExpress.XtraGrid.Views.Grid.GridView LogView1;
        DevExpress.XtraGrid.Columns.GridColumn colOID1;
        DevExpress.XtraGrid.Columns.GridColumn colicon1;
        DevExpress.XtraGrid.Columns.GridColumn colLogTime1;
        DevExpress.XtraGrid.Columns.GridColumn colLogLevel1;
        DevExpress.XtraLayout.LayoutControlGroup gpLog;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        DevExpress.XtraLayout.SplitterItem splitterItem1;
        DevExpress.Utils.SvgImageCollection svgImageCollection1;
        DevExpress.XtraLayout.SplitterItem splitterItem3;
        DiagramControlEx dc_ModulePlan;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// without Invoke, but a long handler blocks the panel while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        DevExpress.XtraLayout.SplitterItem splitterItem4;
        /// <summary>
        /// This field is public, so code outside this control can reach the tree directly. Its two
        /// columns are declared on the next lines.
        /// </summary>
        public DevExpress.XtraTreeList.TreeList moduleTreeList;
        DevExpress.XtraTreeList.Columns.TreeListColumn tColModubleName;
        DevExpress.XtraTreeList.Columns.TreeListColumn tcolModbusID;
        DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private SplashScreenManager splashScreenManager1;
        /// <summary>
        /// A BarManager shows bars only through dock controls, which is why the four edge
        /// BarDockControls below exist. A PopupMenu needs a manager like this one to display its
        /// items.
        /// </summary>
        private BarManager OfflineModuleBarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu OfflineModulePopupMenu;
        /// <summary>
        /// This is a reference field with no initializer, so it is null until something assigns it
        /// and readers must check for null.
        /// </summary>
        private GXSeriesBusChild CurFocusChild;
        private RibbonControl m_RibbonControl;
        private BarStaticItem m_BarStatus;
        private BarEditItem m_BarProgress;
        /// <summary>
        /// DoWork runs on a thread-pool thread and must not touch controls. ProgressChanged and
        /// RunWorkerCompleted come back on the UI thread when the worker is started from it.
        /// </summary>
        private BackgroundWorker m_BackgroundWorker;
        private BarButtonItem m_BtnCommMode;
        private BarCheckItem m_CheckItemCommAuto;
        private BarCheckItem m_CheckItemCommCustom;
        private BarButtonItem m_BtnCommInfo;
        private BarButtonItem m_BtnConnect;
        private BarButtonItem m_BtnDisConnect;
        private BarButtonItem m_BtnSystemON;
        private BarButtonItem m_BtnSystemOFF;
        private BarButtonItem m_BtnAddressing;
        private BarButtonItem m_BtnUpload;
        private BarButtonItem m_BtnUploadAll;
        private BarButtonItem m_BtnOnlineIO;
        private BarButtonItem m_BtnFactory_Reset;
        private BarButtonItem m_BtnFirmwareDetect;
        private BarButtonItem m_BtnFirmwareUpdate;
        private BarButtonItem m_BtnTagInfo;
        private BarButtonItem m_BtnSubModuleManager;
        private BarButtonItem m_BtnMonitor;
        private BarButtonItem m_BtnConfigurationFileDownload;
        private BarButtonItem m_BtnReload;
        private BarButtonItem m_BtnModuleSettingExport;
        private BarButtonItem m_BtnModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingImport;
        private BarButtonItem m_BtnAllModuleSettingExport;
        DiagramList _ModuleList;
        private bool _isInternalSelection = false; // <--- Flag 區域
        /// <summary>
        /// Field initializers run once per instance, before the constructor body. This language
        /// value is therefore fixed when the control is built and does not follow later changes
        /// unless it is reassigned.
        /// </summary>
        private Language_ENUM m_CurrentLanguage = Service.ViewMode.GlobalConstants.GetLanguage();
        /// <summary>
        /// This value is read from a different source than the line above, so the two can differ,
        /// and it is also fixed at construction.
        /// </summary>
        private Language_ENUM m_CurrentLanguage_Original = Service.Service.GetLanguage();
        private Article_Model tempLangModel;
        private ProjectMessage_Model m_ProjectMessage_Model = new ProjectMessage_Model();
        private LocalMessage_Model m_LocalMessage_Model = new LocalMessage_Model();
        private LocalLog_Model m_LocalLog_Model = new LocalLog_Model();

        // GX Module Settings View Model
        Service.ModuleSettingService.ViewModels.Module.Analog_Plus ucAnalog_Plus = new Service.ModuleSettingService.ViewModels.Module.Analog_Plus();
        /// <summary>
        /// Like the Analog_Plus view above, each settings view is built when the control is
        /// constructed, even if that module kind never appears on the bus, so all eight are paid
        /// for up front.
        /// </summary>
        Service.ModuleSettingService.ViewModels.Module.Coupler_Plus ucCoupler_Plus = new Service.ModuleSettingService.ViewModels.Module.Coupler_Plus();
        Service.ModuleSettingService.ViewModels.Module.Digital_Plus ucDigital_Plus = new Service.ModuleSettingService.ViewModels.Module.Digital_Plus();
        Service.ModuleSettingService.ViewModels.Module.ModbusRTU_Plus ucCM111_Plus = new Service.ModuleSettingService.ViewModels.Module.ModbusRTU_Plus();
        Service.ModuleSettingService.ViewModels.Module.SubModule_Plus ucSubModule_Plus = new Service.ModuleSettingService.ViewModels.Module.SubModule_Plus();
        Service.ModuleSettingService.ViewModels.Module.HC_Plus ucHC_Plus = new Service.ModuleSettingService.ViewModels.Module.HC_Plus();
        Service.ModuleSettingService.ViewModels.Module.RTD_Plus ucRTD_Plus = new Service.ModuleSettingService.ViewModels.Module.RTD_Plus();
        Service.ModuleSettingService.ViewModels.Module.PL_Plus ucPL_Plus = new Service.ModuleSettingService.ViewModels.Module.PL_Plus();


        // Communication Objects
        public ModbusRTUCtx m_ModbusCtx;
        /// <summary>
        /// Each protocol helper starts as a fresh instance and exists for the control's whole life.
        /// m_ModbusCtx above has no initializer and stays null until it is assigned.
        /// </summary>
        GX_Firmware m_Firmware = new GX_Firmware();
        GX_General m_General = new GX_General();
        GX_Analog m_Analog = new GX_Analog();
        GX_CM111 m_CM111 = new GX_CM111();
        GX_RT m_RT = new GX_RT();
        GX_HC m_HC = new GX_HC();
        GX_PL m_PL = new GX_PL();
        /// <summary>
        /// nint is pointer-sized, 32 bits in a 32-bit process and 64 bits in a 64-bit one, and this
        /// one starts at zero.
        /// </summary>
        nint EtherCAThandle = 0;
        private bool _isUpdatingFromTreeList = false;
        private bool _isSwitchingModule = false;
        private bool _isPolling;
        bool IsModuleNull = false;
        DevExpress.XtraLayout.LayoutControlItem _currentSettingLayoutItem;

        bool IsReadCouplerSettings = false;
        bool IsReadSlaveSettings = false;
        /// <summary>
        /// The list has no initializer and is null until it is assigned, so it must be created
        /// before anything is added.
        /// </summary>
        private List<GXSeriesBusChild> UpdateGXSeriesBusChildList;
        /// <summary>
        /// A byte holds 0 to 255. In an unchecked context, adding 1 to 255 wraps to 0, and the same
        /// holds for CurrentCMD14State below.
        /// </summary>
        byte CurrentUpdatingID = 0;
        int readBinLength;
        byte[] readBinData;
        /// <summary>
        /// m_FS and m_BR are public and start null. Dispose above touches neither, so closing them
        /// is left to the code that opens them.
        /// </summary>
        public FileStream m_FS;
        public BinaryReader m_BR;
        private byte CurrentCMD14State = 0;
        bool m_UnlockFirmwareVer = false;
        bool m_FactoryReset = false;
        bool IsBackgroundWorking = false;
        int ProgressPercentage;

        private const string DiscordWebhookUrl = "https://discord.com/api/webhooks/WEBHOOK_ID/WEBHOOK_TOKEN";
        private const string IPPattern = @"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        private const string MaskPattern = @"^(((255\.){3}(255|254|252|248|240|224|192|128))|((255\.){2}(255|254|252|248|240|224|192|128|0+)\.0)|((255\.)(255|254|252|248|240|224|192|128|0+)(\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\.0+){3}))$";
        
        // 訊息提示
        private bool _hideTrialMsg = false;
        /// <summary>
        /// Both message flags in this group start false.
        /// </summary>
        private bool _hideFirmareUpdateMsg = false;
    }
}
