/*
 * Supplies the labels for the communication settings form in three languages. DoLanguage switches
 * on the requested language and returns a newly built FormCommInfo_Model. Its properties hold the
 * form caption, the two module titles, the serial, TCP and EtherCAT group captions, and the texts
 * for the port, IP address, domain, IP search and save controls. The caller receives the model
 * through the ILanguageSwitch_Model interface and applies it to the form.
 */
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    partial class FormCommInfo_Info : ILanguageSwitch_Info
    {
        #region 實作語言切換類別
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            switch (language)
            {
                // Every branch sets the same thirteen properties. A property added to the model
                // must be set in all three branches, or it stays unassigned for that language.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new FormCommInfo_Model()
                    {
                        FormText = "連線資訊",
                        Title_CouplerModule="Coupler模組",
                        Title_NemoModule="Nemo模組",
                        Gp_Select_ModbusRTU="USB模式",
                        Txt_ModbusRTU_ComPort="連接埠",
                        Gp_Select_TcpClient = "TCP模式",
                        Txt_TCPClient_IPaddress="IP位址",
                        Txt_TCPClient_Domain="IP網域",
                        Btn_SearchIPaddress="搜尋IP",
                        Btn_StopSearchIPaddress="停止搜尋IP",
                        Gp_Select_EtherCAT="EtherCAT模式",
                        Cbx_EtherCAT_Adapter="網卡",
                        Btn_SaveSettings="儲存設置"
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new FormCommInfo_Model()
                    {
                        FormText = "连线资讯",
                        Title_CouplerModule = "Coupler模組",
                        Title_NemoModule = "Nemo模組",
                        Gp_Select_ModbusRTU = "USB模式",
                        Txt_ModbusRTU_ComPort = "连接埠",
                        Gp_Select_TcpClient = "TCP模式",
                        Txt_TCPClient_IPaddress = "IP位址",
                        Txt_TCPClient_Domain = "IP网域",
                        Btn_SearchIPaddress = "搜寻IP",
                        Btn_StopSearchIPaddress = "停止搜寻IP",
                        Gp_Select_EtherCAT = "EtherCAT模式",
                        Cbx_EtherCAT_Adapter = "網卡",
                        Btn_SaveSettings = "储存设置"
                    };
                // The Modbus RTU group is captioned as a USB mode here, as it is in the Chinese
                // branches, so the on-screen text does not name the protocol.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new FormCommInfo_Model()
                    {
                        FormText = "Communication Information",
                        Title_CouplerModule = "Coupler Module",
                        Title_NemoModule = "Nemo Module",
                        Gp_Select_ModbusRTU = "USB Mode",
                        Txt_ModbusRTU_ComPort = "Port Number",
                        Gp_Select_TcpClient = "TCP Mode",
                        Txt_TCPClient_IPaddress = "IP Address",
                        Txt_TCPClient_Domain = "IP Domain",
                        Btn_SearchIPaddress = "IP Search",
                        Btn_StopSearchIPaddress = "Stop IP Search",
                        Gp_Select_EtherCAT = "EtherCAT Mode",
                        Cbx_EtherCAT_Adapter = "NIC",
                        Btn_SaveSettings = "Save"
                    };
                // Unlisted languages return null, which callers must handle before applying
                // labels.
                default:
                    return null;
            }
        }
        #endregion
    }
}
