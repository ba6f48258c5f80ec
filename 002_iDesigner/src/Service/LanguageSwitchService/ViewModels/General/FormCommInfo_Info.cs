/*
 * Supplies the captions of the connection information dialog, grouped by connection path: titles
 * for the coupler and Nemo module sections, a USB mode group with its port field, a TCP mode group
 * with IP address and domain fields plus buttons to start and stop an IP search, an EtherCAT mode
 * group with its network adapter selector, and a save button. DoLanguage switches on the requested
 * language and returns a new FormCommInfo_Model with all thirteen texts set for it.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;

    partial class FormCommInfo_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // The property names keep the protocol behind each group, so Gp_Select_ModbusRTU is
            // the group the user sees as USB mode and Gp_Select_TcpClient is the one shown as TCP
            // mode.
            switch (language)
            {
                // Btn_SearchIPaddress and Btn_StopSearchIPaddress hold separate texts for starting
                // and stopping the IP search; each language block sets both, because one left out
                // would keep its default value.
                case Language_ENUM.zh_TW:
                    {
                        return new FormCommInfo_Model
                        {
                            // 連線資訊
                            FormText = "連線資訊",

                            // Coupler模組
                            Title_CouplerModule = "Coupler模組",

                            // Nemo模組
                            Title_NemoModule = "Nemo模組",

                            // USB模式
                            Gp_Select_ModbusRTU = "USB模式",

                            // 連接埠
                            Txt_ModbusRTU_ComPort = "連接埠",

                            // TCP模式
                            Gp_Select_TcpClient = "TCP模式",

                            // IP位址
                            Txt_TCPClient_IPaddress = "IP位址",

                            //IP網域
                            Txt_TCPClient_Domain = "IP網域",

                            //搜尋IP
                            Btn_SearchIPaddress = "搜尋IP",

                            // 停止搜尋IP
                            Btn_StopSearchIPaddress = "停止搜尋IP",

                            //EtherCAT模式
                            Gp_Select_EtherCAT = "EtherCAT模式",

                            //網卡
                            Cbx_EtherCAT_Adapter = "網卡",

                            //儲存設置 
                            Btn_SaveSettings = "儲存設置"
                        };
                    }
                // Protocol names such as USB, TCP, IP and EtherCAT stay in Latin letters in both
                // Chinese blocks; only the words around them are translated.
                case Language_ENUM.zh_CN:
                    {
                        return new FormCommInfo_Model
                        {
                            //连线资讯 
                            FormText = "连线资讯",

                            // Coupler模組 
                            Title_CouplerModule = "Coupler模組",

                            // Nemo模組 
                            Title_NemoModule = "Nemo模組",

                            //USB模式 
                            Gp_Select_ModbusRTU = "USB模式",

                            // 连接埠 
                            Txt_ModbusRTU_ComPort = "连接埠",

                            //TCP模式 
                            Gp_Select_TcpClient = "TCP模式",

                            //IP位址 
                            Txt_TCPClient_IPaddress = "IP位址",

                            //IP网域 
                            Txt_TCPClient_Domain = "IP网域",

                            //搜寻IP 
                            Btn_SearchIPaddress = "搜寻IP",

                            //停止搜寻IP 
                            Btn_StopSearchIPaddress = "停止搜寻IP",

                            // EtherCAT模式 
                            Gp_Select_EtherCAT = "EtherCAT模式",

                            //网卡 
                            Cbx_EtherCAT_Adapter = "網卡",

                            //储存设置 
                            Btn_SaveSettings = "储存设置"
                        };
                    }
                    // The en_US block sets the same thirteen properties in the same order as the
                    // Chinese blocks, which makes a missing entry easy to spot when a property is
                    // added to FormCommInfo_Model.
                    case Language_ENUM.en_US:
                    {
                        return new FormCommInfo_Model
                        {
                            // Communication Information
                            FormText = "Communication Information",

                            // Coupler模組 
                            Title_CouplerModule = "Coupler Module",

                            // Nemo模組 
                            Title_NemoModule = "Nemo Module",

                            // USB Mode
                            Gp_Select_ModbusRTU = "USB Mode",

                            // 連接埠
                            Txt_ModbusRTU_ComPort = "Port Number",

                            // TCP Mode
                            Gp_Select_TcpClient = "TCP Mode",

                            // IP 位址
                            Txt_TCPClient_IPaddress = "IP Address",

                            // IP網域
                            Txt_TCPClient_Domain = "IP Domain",

                            // IP搜索
                            Btn_SearchIPaddress = "IP Search",

                            // 停止IP搜索
                            Btn_StopSearchIPaddress = "Stop IP Search",

                            //EtherCAT Mode
                            Gp_Select_EtherCAT = "EtherCAT Mode",

                            //NIC
                            Cbx_EtherCAT_Adapter = "NIC",

                            // Save
                            Btn_SaveSettings = "Save"
                        };
                    }
                // Unlisted languages get null, so the caller has to test for it before it applies
                // the captions.
                default: return null;
            }
        }
    }
}
