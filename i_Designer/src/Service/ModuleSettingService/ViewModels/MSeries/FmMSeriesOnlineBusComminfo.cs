using DevExpress.XtraEditors;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.Service.LanguageSwitchService.ViewModels.General;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace i_Designer.Service.ModuleSettingService.ViewModels.MSeries
{
    /// <summary>
    /// Serial settings of the slave bus: port, baud rate, stop bits and parity. Connect writes them
    /// to the MSeriesBus settings, which the bus mode connection then reads.
    /// </summary>
    internal partial class FmMSeriesOnlineBusComminfo : XtraForm
    {
        #region 變數

        /// <summary>
        /// Port proposed by the caller; an empty value keeps the saved port.
        /// </summary>
        private string m_ComName;

        /// <summary>
        /// 本身語系
        /// </summary>
        private FormCommInfo_Model tempLangModel;

        #endregion 變數

        public FmMSeriesOnlineBusComminfo()
        {
            InitializeComponent();
        }

        public void IniComPort(string comName)
        {
            m_ComName = comName;
        }

        #region 切換語系

        public void IniLanguage(ENUMS.LanguageSwitch.Language_ENUM ENUMlanguage)
        {
            tempLangModel = new FormCommInfo_Info().DoLanguage(ENUMlanguage) as FormCommInfo_Model;

            // A caption the language table leaves out keeps the designer text.
            Text = tempLangModel.Title_BusSlave ?? Text;
            lci_ComPort.Text = tempLangModel.Cbx_BusSlave_ComPort ?? lci_ComPort.Text;
            lci_BaudRate.Text = tempLangModel.Cbx_BusSlave_BaudRate ?? lci_BaudRate.Text;
            lci_StopBits.Text = tempLangModel.Cbx_BusSlave_StopBits ?? lci_StopBits.Text;
            lci_Parity.Text = tempLangModel.Cbx_BusSlave_Parity ?? lci_Parity.Text;
            btn_Connect.Text = tempLangModel.Btn_Connect ?? btn_Connect.Text;
        }

        #endregion 切換語系

        private void fmMSeriesOnlineBusComminfo_Load(object sender, EventArgs e)
        {
            var settings = Properties.Settings.Default;
            cbx_ComPort.Properties.Items.AddRange(SerialPort.GetPortNames());
            cbx_ComPort.Text = string.IsNullOrEmpty(m_ComName) ? settings.MSeriesBusSlaveComName : m_ComName;
            cbx_BaudRate.Text = settings.MSeriesBusModeBaudrate.ToString();
            cbx_StopBits.Text = settings.MSeriesBusModeStopBits.ToString();
            cbx_Parity.Text = settings.MSeriesBusModeParity.ToString();
        }

        private void btn_Connect_Click(object sender, EventArgs e)
        {
            var settings = Properties.Settings.Default;
            settings.MSeriesBusSlaveComName = cbx_ComPort.Text.Trim();
            settings.MSeriesBusModeBaudrate = int.Parse(cbx_BaudRate.Text);
            settings.MSeriesBusModeStopBits = (StopBits)Enum.Parse(typeof(StopBits), cbx_StopBits.Text);
            settings.MSeriesBusModeParity = (Parity)Enum.Parse(typeof(Parity), cbx_Parity.Text);
            settings.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
