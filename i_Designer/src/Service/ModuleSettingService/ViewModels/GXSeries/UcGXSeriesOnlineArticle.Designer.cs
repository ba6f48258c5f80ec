namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal partial class UcGXSeriesOnlineArticle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private DevExpress.XtraTreeList.Columns.TreeListColumn tcolModbusID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarManager OfflineModuleBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu OfflineModulePopupMenu;

        private i_Designer.Service.ModuleSettingService.Models.GXSeries.GXSeriesBusChild CurFocusChild;
        private DevExpress.XtraBars.Ribbon.RibbonControl m_RibbonControl;
        private DevExpress.XtraBars.BarStaticItem m_BarStatus;
        private DevExpress.XtraBars.BarEditItem m_BarProgress;
        private System.ComponentModel.BackgroundWorker m_BackgroundWorker;
        private DevExpress.XtraBars.BarButtonItem m_BtnCommMode;
        private DevExpress.XtraBars.BarCheckItem m_CheckItemCommAuto;
        private DevExpress.XtraBars.BarCheckItem m_CheckItemCommCustom;
        private DevExpress.XtraBars.BarButtonItem m_BtnCommInfo;
        private DevExpress.XtraBars.BarButtonItem m_BtnConnect;
        private DevExpress.XtraBars.BarButtonItem m_BtnDisConnect;
        private DevExpress.XtraBars.BarButtonItem m_BtnSystemON;
        private DevExpress.XtraBars.BarButtonItem m_BtnSystemOFF;
        private DevExpress.XtraBars.BarButtonItem m_BtnAddressing;
        private DevExpress.XtraBars.BarButtonItem m_BtnUpload;
        private DevExpress.XtraBars.BarButtonItem m_BtnUploadAll;
        private DevExpress.XtraBars.BarButtonItem m_BtnOnlineIO;
        private DevExpress.XtraBars.BarButtonItem m_BtnFactory_Reset;
        private DevExpress.XtraBars.BarButtonItem m_BtnFirmwareDetect;
        private DevExpress.XtraBars.BarButtonItem m_BtnFirmwareUpdate;
        private DevExpress.XtraBars.BarButtonItem m_BtnTagInfo;
        private DevExpress.XtraBars.BarButtonItem m_BtnSubModuleManager;
        private DevExpress.XtraBars.BarButtonItem m_BtnMonitor;
        private DevExpress.XtraBars.BarButtonItem m_BtnConfigurationFileDownload;
        private DevExpress.XtraBars.BarButtonItem m_BtnReload;
        private DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingExport;
        private DevExpress.XtraBars.BarButtonItem m_BtnModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem m_BtnAllModuleSettingImport;
        private DevExpress.XtraBars.BarButtonItem m_BtnAllModuleSettingExport;
        private DevExpress.XtraDiagram.DiagramList _ModuleList;
        private bool _isInternalSelection;
        private i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage;
        private i_Designer.ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage_Original;
        private i_Designer.Service.LanguageSwitchService.Models.General.Article_Model tempLangModel;
        private i_Designer.Service.LanguageSwitchService.Models.General.ProjectMessage_Model m_ProjectMessage_Model;
        private i_Designer.Service.LanguageSwitchService.Models.General.LocalMessage_Model m_LocalMessage_Model;
        private i_Designer.Service.LanguageSwitchService.Models.General.LocalLog_Model m_LocalLog_Model;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.Analog_Plus ucAnalog_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.Coupler_Plus ucCoupler_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.Digital_Plus ucDigital_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.ModbusRTU_Plus ucCM111_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.SubModule_Plus ucSubModule_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.HC_Plus ucHC_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.RTD_Plus ucRTD_Plus;
        private i_Designer.Service.ModuleSettingService.ViewModels.Module.PL_Plus ucPL_Plus;
        public Fentavex.idesigner.FENTAVEXLib.ModbusRTUCtx m_ModbusCtx;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_Firmware m_Firmware;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_General m_General;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_Analog m_Analog;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_CM111 m_CM111;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_RT m_RT;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_HC m_HC;
        private Fentavex.idesigner.FENTAVEXLib.GXSeries.GX_PL m_PL;
        private nint EtherCAThandle;
        private bool _isUpdatingFromTreeList;
        private bool IsModuleNull;
        private bool IsReadCouplerSettings;
        private bool IsReadSlaveSettings;
        private System.Collections.Generic.List<i_Designer.Service.ModuleSettingService.Models.GXSeries.GXSeriesBusChild> UpdateGXSeriesBusChildList;
        private byte CurrentUpdatingID;
        private int readBinLength;
        private byte[] readBinData;
        public System.IO.FileStream m_FS;
        public System.IO.BinaryReader m_BR;
        private byte CurrentCMD14State;
        private bool m_UnlockFirmwareVer;
        private bool IsBackgroundWorking;
        private int ProgressPercentage;
        private bool _isSwitchingModule = false;
        private bool _isPolling;
        private DevExpress.XtraLayout.LayoutControlItem _currentSettingLayoutItem;
        private bool m_FactoryReset = false;
        private const string DiscordWebhookUrl = "https://discord.com/api/webhooks/<WEBHOOK_ID>/<WEBHOOK_TOKEN>";
        private const string IPPattern = "^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
        private const string MaskPattern = "^(((255\\.){3}(255|254|252|248|240|224|192|128))|((255\\.){2}(255|254|252|248|240|224|192|128|0+)\\.0)|((255\\.)(255|254|252|248|240|224|192|128|0+)(\\.0+){2})|((255|254|252|248|240|224|192|128|0+)(\\.0+){3}))$";
        private bool _hideTrialMsg;
        private bool _hideFirmareUpdateMsg;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
