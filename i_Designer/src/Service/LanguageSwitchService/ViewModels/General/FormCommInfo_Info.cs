/*
 * Supplies the captions of the connection information dialog, grouped by connection path: titles
 * for the coupler and Nemo module sections, a USB mode group with its port field, a TCP mode group
 * with IP address and domain fields plus buttons to start and stop an IP search, an EtherCAT mode
 * group with its network adapter selector, and a save button; then the M series dialogs' mode label,
 * mode names, port and IP labels, and the bus port dialog's serial settings and connect button.
 * DoLanguage switches on the requested language and returns a new FormCommInfo_Model with all
 * twenty-six texts set for it.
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
                            Btn_SaveSettings = "儲存設置",

                            // 連線模式
                            Cbx_CommMode = "連線模式",

                            // 通訊模組
                            Title_CommunicationModule = "通訊模組",

                            // 控制器模組
                            Title_ControllerModule = "控制器模組",

                            // SimpleSlave
                            Title_SimpleSlave = "SimpleSlave",

                            // 總線埠
                            Title_BusSlave = "總線埠",

                            // IP位址
                            Txt_Communication_IPaddress = "IP位址",

                            // 連接埠
                            Txt_Controller_ComPort = "連接埠",

                            // 連接埠
                            Txt_SimpleSlave_ComPort = "連接埠",

                            // 串行埠
                            Cbx_BusSlave_ComPort = "串行埠",

                            // 波特率
                            Cbx_BusSlave_BaudRate = "波特率",

                            // 停止位
                            Cbx_BusSlave_StopBits = "停止位",

                            // 校驗
                            Cbx_BusSlave_Parity = "校驗",

                            // 連接
                            Btn_Connect = "連接"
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
                            Btn_SaveSettings = "储存设置",

                            // 连线模式
                            Cbx_CommMode = "连线模式",

                            // 通讯模組
                            Title_CommunicationModule = "通讯模組",

                            // 控制器模組
                            Title_ControllerModule = "控制器模組",

                            // SimpleSlave
                            Title_SimpleSlave = "SimpleSlave",

                            // 总线埠
                            Title_BusSlave = "总线埠",

                            // IP位址
                            Txt_Communication_IPaddress = "IP位址",

                            // 连接埠
                            Txt_Controller_ComPort = "连接埠",

                            // 连接埠
                            Txt_SimpleSlave_ComPort = "连接埠",

                            // 串行埠
                            Cbx_BusSlave_ComPort = "串行埠",

                            // 波特率
                            Cbx_BusSlave_BaudRate = "波特率",

                            // 停止位
                            Cbx_BusSlave_StopBits = "停止位",

                            // 校验
                            Cbx_BusSlave_Parity = "校验",

                            // 连接
                            Btn_Connect = "连接"
                        };
                    }
                    // The en_US block sets the same twenty-six properties in the same order as the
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
                            Btn_SaveSettings = "Save",

                            // Communication Mode
                            Cbx_CommMode = "Communication Mode",

                            // Communication Module
                            Title_CommunicationModule = "Communication Module",

                            // Controller Module
                            Title_ControllerModule = "Controller Module",

                            // SimpleSlave
                            Title_SimpleSlave = "SimpleSlave",

                            // Bus Port
                            Title_BusSlave = "Bus Port",

                            // IP Address
                            Txt_Communication_IPaddress = "IP Address",

                            // Port Number
                            Txt_Controller_ComPort = "Port Number",

                            // Port Number
                            Txt_SimpleSlave_ComPort = "Port Number",

                            // Serial Port
                            Cbx_BusSlave_ComPort = "Serial Port",

                            // Baud Rate
                            Cbx_BusSlave_BaudRate = "Baud Rate",

                            // Stop Bits
                            Cbx_BusSlave_StopBits = "Stop Bits",

                            // Parity
                            Cbx_BusSlave_Parity = "Parity",

                            // Connect
                            Btn_Connect = "Connect"
                        };
                    }
                // Unlisted languages get null, so the caller has to test for it before it applies
                // the captions.
                default: return null;
            }
        }
    }
}
