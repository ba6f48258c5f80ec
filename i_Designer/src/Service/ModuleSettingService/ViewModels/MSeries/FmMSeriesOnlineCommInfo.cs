using DevExpress.XtraEditors;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    /// <summary>
    /// Custom connection settings of the M series: the mode used when auto detection is off, the
    /// main unit and simple slave ports and the gateway IP address.
    /// </summary>
    internal partial class FmMSeriesOnlineCommInfo : XtraForm
    {
        #region 變數

        /// <summary>
        /// MSeriesCommMode values, in the order of the mode combo items.
        /// </summary>
        private readonly string[] m_CommModes = { "GW_MODE", "MS_MODE", "SLAVE_IO_MODE", "SLAVE_BUS_MODE" };

        private ENUMS.LanguageSwitch.Language_ENUM m_CurrentLanguage;

        /// <summary>
        /// 本身語系
        /// </summary>
        private FormCommInfo_Model tempLangModel;

        #endregion 變數

        public FmMSeriesOnlineCommInfo()
        {
            InitializeComponent();
        }

        #region 切換語系

        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM ENUMlanguage)
        {
            m_CurrentLanguage = ENUMlanguage;
            tempLangModel = new FormCommInfo_Info().DoLanguage(ENUMlanguage) as FormCommInfo_Model;

            // A caption the language table leaves out keeps the designer text.
            Text = tempLangModel.FormText ?? Text;
            lci_CommMode.Text = tempLangModel.Cbx_CommMode ?? lci_CommMode.Text;
            var items = cbx_CommMode.Properties.Items;
            items[0] = tempLangModel.Title_CommunicationModule ?? items[0];
            items[1] = tempLangModel.Title_ControllerModule ?? items[1];
            items[2] = tempLangModel.Title_SimpleSlave ?? items[2];
            items[3] = tempLangModel.Title_BusSlave ?? items[3];
            lci_DeviceIPAddress.Text = tempLangModel.Txt_Communication_IPaddress ?? lci_DeviceIPAddress.Text;
            lci_MSComName.Text = tempLangModel.Txt_Controller_ComPort ?? lci_MSComName.Text;
            lci_SimpleSlaveComName.Text = tempLangModel.Txt_SimpleSlave_ComPort ?? lci_SimpleSlaveComName.Text;
            btn_SaveSettings.Text = tempLangModel.Btn_SaveSettings ?? btn_SaveSettings.Text;
        }

        #endregion 切換語系

        private void fmMSeriesOnlineCommInfo_Load(object sender, EventArgs e)
        {
            var settings = Properties.Settings.Default;
            string[] comNames = SerialPort.GetPortNames();
            cbx_MSComName.Properties.Items.AddRange(comNames);
            cbx_SimpleSlaveComName.Properties.Items.AddRange(comNames);

            cbx_CommMode.SelectedIndex = Math.Max(0, Array.IndexOf(m_CommModes, settings.MSeriesCommMode));
            cbx_DeviceIPAddress.Text = settings.MSeriesDeviceIPAddress;
            cbx_MSComName.Text = settings.MSeriesMSComName;
            cbx_SimpleSlaveComName.Text = settings.MSeriesSimpleSlaveComName;
        }

        private void btn_SaveSettings_Click(object sender, EventArgs e)
        {
            var settings = Properties.Settings.Default;
            string commMode = m_CommModes[Math.Max(0, cbx_CommMode.SelectedIndex)];

            // The bus mode takes its port, baud rate, stop bits and parity from the bus dialog,
            // which saves them itself; cancelling it keeps the previous settings.
            if (commMode == "SLAVE_BUS_MODE")
            {
                var fm = new FmMSeriesOnlineBusComminfo();
                fm.IniComPort(settings.MSeriesBusSlaveComName);
                fm.IniLanguage(m_CurrentLanguage);
                if (!fm.ShowDialog().Equals(DialogResult.OK))
                {
                    return;
                }
            }

            settings.MSeriesCommMode = commMode;
            settings.MSeriesDeviceIPAddress = cbx_DeviceIPAddress.Text.Trim();
            settings.MSeriesMSComName = cbx_MSComName.Text.Trim();
            settings.MSeriesSimpleSlaveComName = cbx_SimpleSlaveComName.Text.Trim();
            settings.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
