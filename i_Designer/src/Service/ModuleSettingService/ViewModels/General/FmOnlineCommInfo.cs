/*
 * Connection settings of the C, GX and Nemo online pages: the communication mode (ModbusRTU or
 * EtherCAT), the COM name used by ModbusRTU and the network adapter used by EtherCAT. The series
 * is taken from FmMain.CurrentFeature; Save writes {C,GX,Nemo}SeriesCommMode, ...DeviceComName
 * and ...NetworkAdapter. IniLanguage must run before the form is shown, as it fills the mode list.
 */
using DevExpress.XtraEditors;
using i_Designer.ENUMS;
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Properties;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    internal partial class FmOnlineCommInfo : XtraForm
    {
        /// <summary>
        /// Prefix of the settings names: "C", "GX" or "Nemo".
        /// </summary>
        string m_Series;
        FormCommInfo_Model tempLangModel;

        public FmOnlineCommInfo()
        {
            InitializeComponent();
            m_Series = FmMain.CurrentFeature == Feature_ENUM.GXSeriesOnlineSetting ? "GX"
                : FmMain.CurrentFeature == Feature_ENUM.NemoSeriesOnlineSetting ? "Nemo" : "C";
        }

        private void FmOnlineCommInfo_Load(object sender, EventArgs e)
        {
            cbx_ComName.Properties.Items.AddRange(SerialPort.GetPortNames());
            // The adapter is stored as "<name> <description>"; callers keep the part up to '}' (the pcap name).
            // The id is "{GUID}" on Windows but "eth0" under Mono, so the braces are put around it either way
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                cbx_NetworkAdapter.Properties.Items.Add(@"\Device\NPF_{" + adapter.Id.Trim('{', '}') + "} " + adapter.Description);

            cbx_CommMode.SelectedIndex = (string)Settings.Default[m_Series + "SeriesCommMode"] == "EtherCAT" ? 1 : 0;
            cbx_ComName.EditValue = Settings.Default[m_Series + "SeriesDeviceComName"];
            cbx_NetworkAdapter.EditValue = Settings.Default[m_Series + "SeriesNetworkAdapter"];
        }

        #region 切換語系

        public void IniLanguage(Language_ENUM ENUMlanguage)
        {
            tempLangModel = new FormCommInfo_Info().DoLanguage(ENUMlanguage) as FormCommInfo_Model;

            Text = tempLangModel.FormText;
            ly_CommMode.Text = m_Series == "Nemo" ? tempLangModel.Title_NemoModule : tempLangModel.Title_CouplerModule;
            ly_ComName.Text = tempLangModel.Txt_ModbusRTU_ComPort;
            ly_NetworkAdapter.Text = tempLangModel.Cbx_EtherCAT_Adapter;
            btn_SaveSettings.Text = tempLangModel.Btn_SaveSettings;
            // Item 0 is ModbusRTU, item 1 EtherCAT
            cbx_CommMode.Properties.Items.Clear();
            cbx_CommMode.Properties.Items.AddRange(new object[] { tempLangModel.Gp_Select_ModbusRTU, tempLangModel.Gp_Select_EtherCAT });
        }

        #endregion 切換語系

        private void btn_SaveSettings_Click(object sender, EventArgs e)
        {
            Settings.Default[m_Series + "SeriesCommMode"] = cbx_CommMode.SelectedIndex == 1 ? "EtherCAT" : "ModbusRTU";
            Settings.Default[m_Series + "SeriesDeviceComName"] = cbx_ComName.Text;
            Settings.Default[m_Series + "SeriesNetworkAdapter"] = cbx_NetworkAdapter.Text;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
