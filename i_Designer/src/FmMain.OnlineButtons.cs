/*
 * Routes the main form's online ribbon commands to the object that handles the series now on
 * screen. Each click handler first calls Validate and then switches on CurrentFeature. None shows
 * one shared notice. A matching feature is forwarded to its m_...OnlineArticle or
 * m_...ProjectArticle field. Any feature a handler does not list is ignored. Which series answer a
 * command differs from handler to handler, so adding a series means checking every switch, and
 * connect and disconnect also reset shared online fields before SetTitle redraws the title.
 */
using DevExpress.XtraEditors;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService;
using i_Designer.Service.ModuleSettingService.ViewModels.CSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.GXSeries;
using i_Designer.Service.ModuleSettingService.ViewModels.MSeries;
using i_Designer.ViewModels.OnlineModuleSetting;
using i_Designer.ENUMS;
using System;
using System.Windows.Forms;

namespace i_Designer
{
    public partial class FmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Switches communication to custom mode. The two connect check items work as a pair, so
        /// custom is checked, auto is cleared and the comm-info button is enabled. The auto-mode
        /// flag saved for the active online series is then cleared.
        /// </summary>
        private void chx_ConnectCustom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Validate raises Validating and Validated for the control losing focus, so pending
            // edits are committed before CurrentFeature is read. The same first step opens every
            // handler below.
            this.Validate();
            // Both check items are set outright rather than toggled, so repeated clicks leave
            // custom checked and auto unchecked.
            this.chx_ConnectAuto.Checked = false;
            this.chx_ConnectCustom.Checked = true;
            // The button is enabled even when no feature is open. A click on it then only shows
            // the None notice from Btn_CommInfo_ItemClick.
            this.btn_OnlineCommInfo.Enabled = true;

            switch (CurrentFeature)
            {
                // With no feature open only the notice appears. The check items and button above
                // have already changed, and Save below still runs.
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                // Each online series keeps its own auto-mode flag, so choosing custom in one
                // series leaves the stored choice of the others as it was.
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    i_Designer.Properties.Settings.Default.MSeriesCommAutoMode = false;
                    break;

                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    i_Designer.Properties.Settings.Default.CSeriesCommAutoMode = false;
                    break;

                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    i_Designer.Properties.Settings.Default.NemoSeriesCommAutoMode = false;
                    break;

                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    i_Designer.Properties.Settings.Default.GXSeriesCommAutoMode = false;
                    break;
                // GX project setting is listed but changes nothing. It, like any feature not
                // listed, leaves every flag untouched.
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesProjectSetting:
                    break;
            }

            // Save writes the user settings on every click, whether or not the switch changed a
            // flag.
            i_Designer.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Opens the communication-info step for the active online series. All four online series
        /// are handled, and project features fall through with no action.
        /// </summary>
        private void Btn_CommInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    // Each series has its own article field, and only the one matching the active
                    // feature receives the call.
                    this.m_MSeriesOnlineArticle.ConnectCommInfo();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.ConnectCommInfo();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.ConnectCommInfo();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    this.m_GXSeriesOnlineArticle.ConnectCommInfo();
                    break;

            }
        }

        /// <summary>
        /// Connects to a device for the active online series. Project features and None do not
        /// connect, but the title reset below still runs for them.
        /// </summary>
        private void Btn_Connect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None: 
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    // IniService comes before DeviceConnect in all four series cases, so the
                    // article's service is set up before the connect attempt. Keep that order when
                    // adding a series.
                    this.m_MSeriesOnlineArticle.IniService();
                    this.m_MSeriesOnlineArticle.DeviceConnect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.IniService();
                    this.m_CSeriesOnlineArticle.DeviceConnect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.IniService();
                    this.m_NemoSeriesOnlineArticle.DeviceConnect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.IniService();
                    m_GXSeriesOnlineArticle.DeviceConnect();
                    break;
            }

            // The online project name is cleared and the title refreshed after every click. This
            // includes the None and unlisted cases, and nothing here checks whether DeviceConnect
            // succeeded.
            CurrentOnlinePorjectName = String.Empty;
            SetTitle();
        }

        /// <summary>
        /// Disconnects the active online series and then resets the form's online mode and the
        /// names shown in the title.
        /// </summary>
        private void Btn_DisConnect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    // The M series calls a DeviceDisConnect with no argument. The other three
                    // series pass true to theirs.
                    this.m_MSeriesOnlineArticle.DeviceDisConnect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.DeviceDisConnect(true);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.DeviceDisConnect(true);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    this.m_GXSeriesOnlineArticle.DeviceDisConnect(true);
                    break;
            }

            // These resets and SetTitle run after the switch no matter which feature was active,
            // so the title loses the coupler and module names even when None was shown.
            // CurrentOnlinePorjectName is left as it is.
            currentOnlineMode = ENUMS.OnlineMode.NONE;
            CurrentOnlineCouplerName = string.Empty;
            CurrentOnlineModuleName = string.Empty;
            SetTitle();
        }

        /// <summary>
        /// Starts the system on the active online series. All four online series are handled, and
        /// project features do nothing.
        /// </summary>
        private void Btn_SystemStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None: 
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    this.m_MSeriesOnlineArticle.SystemStart();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.SystemStart();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.SystemStart();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    this.m_GXSeriesOnlineArticle.SystemStart();
                    break;
            }
        }

        /// <summary>
        /// Same dispatch as Btn_SystemStart_ItemClick, over the same four online series, but calls
        /// SystemStop.
        /// </summary>
        private void Btn_SystemStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    this.m_MSeriesOnlineArticle.SystemStop();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.SystemStop();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.SystemStop();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    this.m_GXSeriesOnlineArticle.SystemStop();
                    break;
             }
        }

        /// <summary>
        /// Module search exists only for the M series online feature. Every other feature apart
        /// from None is ignored.
        /// </summary>
        private void Btn_OnlineSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    this.m_MSeriesOnlineArticle.SearchModule();
                    break;
            }
        }

        /// <summary>
        /// Addressing is offered for C and GX online only. Clicks with M or Nemo series features
        /// open fall through without any message.
        /// </summary>
        private void Btn_Addressing_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.Addressing();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.Addressing();
                    break;
            }
        }

        /// <summary>
        /// Runs the online check on whichever of the four online series is active.
        /// </summary>
        private void Btn_OnlineCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    this.m_MSeriesOnlineArticle.OnlineCheck();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.OnlineCheck();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.OnlineCheck();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    this.m_GXSeriesOnlineArticle.OnlineCheck();
                    break;
            }
        }

        /// <summary>
        /// Factory reset covers C, Nemo and GX online. A click while the M series feature is open
        /// does nothing.
        /// </summary>
        private void Btn_OnlineFactoryReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.Factory_Reset();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.Factory_Reset();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.Factory_Reset();
                    break;
            }
        }

        /// <summary>
        /// Firmware version detection covers C, Nemo and GX online. The M series feature is not
        /// handled.
        /// </summary>
        private void Btn_FirmwareDetect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.FirmwareVerDetect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.FirmwareVerDetect();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.FirmwareVerDetect();
                    break;
            }
        }

        /// <summary>
        /// Firmware update is dispatched for all four online series.
        /// </summary>
        private void Btn_FirmwareUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    // Only the M series method takes a string argument; the C, Nemo and GX methods
                    // take none.
                    this.m_MSeriesOnlineArticle.FirmwareUpdate("");
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.FirmwareUpdate();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.FirmwareUpdate();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.FirmwareUpdate();
                    break;
            }
        }

        /// <summary>
        /// EDS export is handled for both the online and project variants of the C and GX series. M
        /// and Nemo features are ignored.
        /// </summary>
        private void Btn_ExportEDSFile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    m_CSeriesOnlineArticle.ExportEDSFile();
                    break;
                // Project cases forward to the project article field rather than the online one.
                case i_Designer.ENUMS.Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.ExportEDSFile();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.ExportEDSFile();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.ExportEDSFile();
                    break;
            }
        }

        /// <summary>
        /// Tag information is available in both online and project mode for M, C and GX. Nemo
        /// features fall through.
        /// </summary>
        private void Btn_TagInformation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    m_MSeriesOnlineArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesProjectSetting:
                    m_MSeriesProjectArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    m_CSeriesOnlineArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.TagInfomation();
                    break;
            }
        }

        /// <summary>
        /// Monitor calls TagInfomation on the C and GX online articles, so for those two series it
        /// does the same as the tag-information button. M online and all project features do
        /// nothing here.
        /// </summary>
        private void Btn_Monitor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.TagInfomation();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.TagInfomation();
                    break;
            }
        }

        /// <summary>
        /// Configuration file download covers C, Nemo and GX in both online and project variants.
        /// The M series is not listed.
        /// </summary>
        private void Btn_OnlineESIFileDownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    m_CSeriesOnlineArticle.ConfigurationFileDownload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesProjectSetting:
                    m_CSeriesProjectArticle.ConfigurationFileDownload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    m_NemoSeriesOnlineArticle.ConfigurationFileDownload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesProjectSetting:
                    m_NemoSeriesProjectArticle.ConfigurationFileDownload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.ConfigurationFileDownload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesProjectSetting:
                    m_GXSeriesProjectArticle.ConfigurationFileDownload();
                    break;
            }
        }

        /// <summary>
        /// Reloads the active online series, with all four online series handled.
        /// </summary>
        private void Btn_OnlineReload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    this.m_MSeriesOnlineArticle.Reload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    this.m_CSeriesOnlineArticle.Reload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    this.m_NemoSeriesOnlineArticle.Reload();
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    m_GXSeriesOnlineArticle.Reload();
                    break;
            }
        }

        /// <summary>
        /// Imports one module's settings from a file chosen through OpenProject into the active
        /// online series.
        /// </summary>
        private void btn_OnlineSingleModuleSettingsImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Validate();
            // Declared once outside the switch and reused by each series case.
            string selectImportFilePath = string.Empty;
            switch (CurrentFeature)
            {
                case i_Designer.ENUMS.Feature_ENUM.None:
                    XtraMessageBox.Show(m_ProjectMessage_Model.MessageInfo_16, m_LocalMessage_Model.MessageInfo_1, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.MSeriesOnlineSetting:
                    // Only the M series shows a notice before the file selection. The helper
                    // receives a getter and a setter lambda for _hideTrialMsg3, so it can read and
                    // store the don't-show-again choice in that field. The key string and two
                    // message texts are passed along with them.
                    ShowOkMsgWithDontShowAgain(
                         "AppMsg_ImportNotice",
                         () => _hideTrialMsg3,
                         v => _hideTrialMsg3 = v,
                         m_LocalMessage_Model.MessageInfo_9,
                         m_LocalMessage_Model.MessageInfo_51);

                    // OpenProject(true, true) supplies the path. If it returns an empty string,
                    // the import call is skipped and the article is left unchanged.
                    selectImportFilePath = OpenProject(true, true);
                    if (selectImportFilePath != string.Empty)
                        m_MSeriesOnlineArticle.SingleModuleSettingsImport(selectImportFilePath);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.CSeriesOnlineSetting:
                    // C, Nemo and GX go straight to file selection, with the same empty-path check
                    // and no notice.
                    selectImportFilePath = OpenProject(true, true);
                    if (selectImportFilePath != string.Empty)
                        m_CSeriesOnlineArticle.SingleModuleSettingsImport(selectImportFilePath);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.NemoSeriesOnlineSetting:
                    selectImportFilePath = OpenProject(true, true);
                    if (selectImportFilePath != string.Empty)
                        m_NemoSeriesOnlineArticle.SingleModuleSettingsImport(selectImportFilePath);
                    break;
                case i_Designer.ENUMS.Feature_ENUM.GXSeriesOnlineSetting:
                    selectImportFilePath = OpenProject(true, true);
                    if (selectImportFilePath != string.Empty)
                        m_GXSeriesOnlineArticle.SingleModuleSettingsImport(selectImportFilePath);
                    break;
            }
        }

        private void SingleModuleSettingsImport()
        {
        }
    }
}
