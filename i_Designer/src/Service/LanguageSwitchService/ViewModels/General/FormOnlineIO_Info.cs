/*
 * Holds every caption of the online debugging window in three languages. These include the
 * connection fields for mode, IP address and port, the module type and module selection prompts,
 * and the register and station column headers. They also include the combo box entries for module
 * kinds, station lists and name lists, the status and input/output column words, and the warning
 * texts for bad input. DoLanguage switches on the enum and builds a new FormOnlineIO_Model per
 * call. The three cases set the same property names, so only the values change with the language.
 */
using System;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    /// <summary>
    /// The class keeps no fields, so one instance can serve any number of calls, and each call
    /// returns an independent model.
    /// </summary>
    internal class FormOnlineIO_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Returns the base model type, so the form has to cast the result to FormOnlineIO_Model
        /// before it can read the debugging texts.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            // zh_TW, zh_CN and en_US are the only values with a case, the same three handled by
            // the other caption providers in this namespace.
            switch (language)
            {
                // Traditional Chinese case. The Input, Output and Address headers state that
                // addresses are given in hexadecimal. The station entries list plain, GF2-SP01T
                // and virtual station numbers as separate captions.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    // msgPleaseEnterWord1, 2 and 3 each stop mid-sentence, so they read correctly
                    // only with a value appended after each one: a format name after the first and
                    // a range after the second and third. The third also tells the user that
                    // hexadecimal input needs a 0x prefix, as in 0xFF. Changing the punctuation at
                    // either end of a fragment changes the joined sentence.
                    return new Models.General.FormOnlineIO_Model
                    {
                        FormText = "線上調試",
                        SelectMode = "選擇模式",
                        IPaddress = "IP位址",
                        Port = "連接埠",
                        SelectModuleType = "選擇模組類型",
                        SelectInputModule = "選擇輸入模組",
                        SelectOutputModule = "選擇輸出模組",
                        SelectInOutputModule = "選擇輸入/輸出模組",
                        Debug = "調試",
                        Name = "名稱",
                        RegisterAddress = "暫存器位址",
                        ModbusStation = "站號",
                        ModbusName = "模組名稱",
                        Input = "輸入位址(十六進制)",
                        Output = "輸出位址(十六進制)",
                        Address = "位址(十六進制)",
                        Value = "值",
                        Change = "更改",
                        Read = "讀取",
                        ChangeRead = "更改/讀取",
                        cbxControlModule = "控制模組",
                        cbxCommucationModule = "通訊模組",
                        cbxSimpleSlave = "單片模組",
                        cbxBusMode = "底板模組",
                        cbxSelect = "--請選擇--",
                        cbxDigitalModule = "數位模組",
                        cbxAnalogModule = "類比模組",
                        cbxModbusStation = "站號",
                        cbxSP01Station = "GF2-SP01T站號",
                        cbxVirtualModbusStation = "虛擬模組站號",
                        cbxVirtualModuleName = "虛擬模組名稱",
                        cbxModuleName = "模組名稱",
                        msgWarning = "警告",
                        msgPleaseSelectModule = "請至少選擇一個輸出模組",
                        msgPleaseEnterBit = "輸入值格式只能為0或1",
                        msgPleaseEnterWord1 = "輸入值格式為",
                        msgPleaseEnterWord2 = ",若輸入為十進位範圍請介於",
                        msgPleaseEnterWord3 = ";若為十六進位請加上\"0x\",範例:0xFF，請範圍請介於",
                        Status = "狀態",
                        Successfully = "成功",
                        Failed = "失敗",
                        colInput = "輸入",
                        colOutput = "輸出",
                        Channel = "通道",
                        LimitChannel = "上下標通道",
                        msgPleaseEnterOutput = "若欲使用[通道 1~4]進行控制時，請確認[上下標通道 1~4]皆為0;\r\n若欲使用[上下標通道 1~4]進行控制時，請確認[通道 1~4]皆為0",
                        msgPleaseEnterOutput2 = "若欲使用[通道 3~4]進行控制時，請確認[上下標通道 3~4]皆為0;\r\n若欲使用[上下標通道 3~4]進行控制時，請確認[通道 3~4]皆為0"
                    };
                // Simplified Chinese case. It is built with the same keys and the same message
                // fragments as the Traditional case, so a form that switches languages reads the
                // same properties.
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    // msgPleaseEnterOutput warns that channels 1 to 4 and limit channels 1 to 4
                    // exclude each other: one group must be all zero while the other controls the
                    // output. msgPleaseEnterOutput2 states the same rule for channels 3 and 4
                    // only. Both use \r\n to split the message into two lines.
                    return new Models.General.FormOnlineIO_Model
                    {
                        FormText = "线上调试",
                        SelectMode = "选择模式",
                        IPaddress = "IP位址",
                        Port = "连接埠",
                        SelectModuleType = "选择模组类型",
                        SelectInputModule = "选择输入模组",
                        SelectOutputModule = "选择输出模组",
                        SelectInOutputModule = "选择输入/输出模组",
                        Debug = "调试",
                        Name = "名称",
                        RegisterAddress = "暂存器位址",
                        ModbusStation = "站号",
                        ModbusName = "模组名称",
                        Input = "输入位址(十六进制)",
                        Output = "输出位址(十六进制)",
                        Address = "位址(十六进制)",
                        Value = "值",
                        Change = "更改",
                        Read = "读取",
                        ChangeRead = "更改/读取",
                        cbxControlModule = "控制模组",
                        cbxCommucationModule = "通讯模组",
                        cbxSimpleSlave = "单片模组",
                        cbxBusMode = "底板模组",
                        cbxSelect = "--请选择--",
                        cbxDigitalModule = "数位模组",
                        cbxAnalogModule = "类比模组",
                        cbxModbusStation = "站号",
                        cbxSP01Station = "GF2-SP01T站号",
                        cbxVirtualModbusStation = "虚拟模组站号",
                        cbxVirtualModuleName = "虚拟模组名称",
                        cbxModuleName = "模组名称",
                        msgWarning = "警告",
                        msgPleaseSelectModule = "请至少选择一个输出模组",
                        msgPleaseEnterBit = "输入值格式只能为0或1",
                        msgPleaseEnterWord1 = "输入值格式为",
                        msgPleaseEnterWord2 = ",若输入为十进位范围请介于",
                        msgPleaseEnterWord3 = ";若为十六进位请加上\"0x\",范例:0xFF，请范围请介于",
                        Status = "状态",
                        Successfully = "成功",
                        Failed = "失败",
                        colInput = "输入",
                        colOutput = "输出",
                        Channel = "通道",
                        LimitChannel = "上下标通道",
                        msgPleaseEnterOutput = "若欲使用[通道 1~4]进行控制时，请确认[上下标通道 1~4]皆为0;\r\n若欲使用[上下标通道 1~4]进行控制时，请确认[通道 1~4]皆为0",
                        msgPleaseEnterOutput2 = "若欲使用[通道 3~4]进行控制时，请确认[上下标通道 3~4]皆为0;\r\n若欲使用[上下标通道 3~4]进行控制时，请确认[通道 3~4]皆为0"
                    };
                // English case. Channel and LimitChannel become the abbreviations CH and
                // Max/MinLimit CH, and the same abbreviations appear inside the bracketed channel
                // names of both output warnings, so renaming one means editing the warnings too.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    // For example, DoLanguage(Language_ENUM.en_US) returns a model whose
                    // msgPleaseEnterBit reads "The input value format can only be 0 or 1". Its
                    // Status, Successfully and Failed give the words for a result column.
                    return new Models.General.FormOnlineIO_Model
                    {
                        FormText = "Online Debugging",
                        SelectMode = "Select Mode",
                        IPaddress = "IP Address",
                        Port = "Port",
                        SelectModuleType = "Select Module Type",
                        SelectInputModule = "Select Input Module",
                        SelectOutputModule = "Select Output Module",
                        SelectInOutputModule = "Select Input/Output Module",
                        Debug = "Debug",
                        Name = "Name",
                        RegisterAddress = "Register Address",
                        ModbusStation = "Modbus Station",
                        ModbusName = "Modbus Name",
                        Input = "Input Address(HEX)",
                        Output = "Output Address(HEX)",
                        Address = "Address(HEX)",
                        Value = "Value",
                        Change = "Change",
                        Read = "Read",
                        ChangeRead = "Change/Read",
                        cbxControlModule = "Control Module",
                        cbxCommucationModule = "Communication module",
                        cbxSimpleSlave = "Simple Slave",
                        cbxBusMode = "Bus Mode",
                        cbxSelect = "--Select--",
                        cbxDigitalModule = "Digital Module",
                        cbxAnalogModule = "Analog Module",
                        cbxModbusStation = "Station No.",
                        cbxSP01Station = "GF2-SP01T Station No.",
                        cbxVirtualModbusStation = "Virtual Station No.",
                        cbxVirtualModuleName = "Virtual Module Name",
                        cbxModuleName = "Module Name",
                        msgWarning = "Warning",
                        msgPleaseSelectModule = "Please select at least one output module.",
                        msgPleaseEnterBit = "The input value format can only be 0 or 1",
                        msgPleaseEnterWord1 = "If the input value format is",
                        msgPleaseEnterWord2 = ".If the input is a decimal range, please enter between",
                        msgPleaseEnterWord3 = ";If it is hexadecimal, please add \"0x\", example: 0xFF, please range between",
                        Status = "Status",
                        Successfully = "Successfully",
                        Failed = "Failed",
                        colInput = "Input",
                        colOutput = "Output",
                        Channel = "CH",
                        LimitChannel = "Max/MinLimit CH",
                        msgPleaseEnterOutput = "If you want to use [CH 1~4] for control, please confirm that [Max/MinLimit CH 1~4] are all 0;\r\nIf you want to use [Max/MinLimit CH 1~4] for control, please confirm that [CH 1~4] are all 0",
                        msgPleaseEnterOutput2 = "If you want to use [CH 3~4] for control, please confirm that [Max/MinLimit CH 3~4] are all 0;\r\nIf you want to use [Max/MinLimit CH 3~4] for control, please confirm that [CH 3~4] are all 0"
                    };
                // Any other language value gets null, not the English texts, so the caller has to
                // check the result before using it.
                default: return null;
            }
        }
    }

}
