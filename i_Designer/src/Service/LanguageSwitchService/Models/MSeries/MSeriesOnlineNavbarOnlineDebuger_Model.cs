/*
 * Defines the text properties for the M series online debugger panel. These are the title, the
 * three connection modes, the IP address and the enable or disable switch, and the module type,
 * input module and output module pickers. They also include the debug button, the register,
 * station and module name columns, the decimal and hexadecimal views, the current value and a
 * progress line. The model has no behaviour of its own.
 */
using System;

namespace i_Designer.Service.LanguageSwitchService.Models.MSeries
{
    /// <summary>
    /// Derives from the base caption model, so besides these debugger texts it also carries shared
    /// labels like ON, OFF and ModbusID, which stay at their defaults unless they are also
    /// assigned.
    /// </summary>
    internal class MSeriesOnlineNavbarOnlineDebuger_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 標題
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 選擇模式
        /// </summary>
        public string Select_Mode { get; set; }
        /// <summary>
        /// 選擇模式項目:Single
        /// </summary>
        public string Select_Mode_Article_1 { get; set; }
        /// <summary>
        /// 選擇模式項目:Multi
        /// </summary>
        public string Select_Mode_Article_2 { get; set; }
        /// <summary>
        /// 選擇模式項目:Connect
        /// </summary>
        public string Select_Mode_Article_3 { get; set; }
        /// <summary>
        /// IP位址
        /// </summary>
        public string IP_Address { get; set; }
        /// <summary>
        /// 啟用
        /// </summary>
        public string Connect_Switch_ON { get; set; }
        /// <summary>
        /// 停用
        /// </summary>
        public string Connect_Switch_OFF { get; set; }
        /// <summary>
        /// 選擇模組種類
        /// </summary>
        public string Select_ModuleType { get; set; }
        /// <summary>
        /// 選擇輸入模組
        /// </summary>
        public string Select_Input_Module { get; set; }
        /// <summary>
        /// Sits beside Select_Input_Module as its companion template text. The input and output
        /// pickers each have one, so both must be filled for a language to be complete.
        /// </summary>
        public string Select_Input_Article_Template { get; set; }
        /// <summary>
        /// 選擇輸出模組
        /// </summary>
        public string Select_Output_Module { get; set; }
        public string Select_Output_Article_Template { get; set; }
        /// <summary>
        /// 調試
        /// </summary>
        public string Debug_Button { get; set; }
        /// <summary>
        /// 暫存器位址
        /// </summary>
        public string Resister_Address { get; set; }
        /// <summary>
        /// 站號
        /// </summary>
        public string Modbus_ID { get; set; }
        /// <summary>
        /// 模組名稱
        /// </summary>
        public string Module_Name { get; set; }
        /// <summary>
        /// 十進制
        /// </summary>
        public string Register_Dec { get; set; }
        /// <summary>
        /// 十六進制
        /// </summary>
        public string Register_Hex { get; set; }
        /// <summary>
        /// 當前數值
        /// </summary>
        public string Current_Value { get; set; }
        /// <summary>
        /// 執行緒狀態
        /// </summary>
        public string Progress { get; set; }
    }
}
