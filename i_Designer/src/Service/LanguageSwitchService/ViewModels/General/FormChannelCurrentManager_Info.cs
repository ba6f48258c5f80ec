/*
 * Supplies the captions of the dialog where output channel current consumption is set per module:
 * the window title, the column headings for slot, module name, field current, channel and current
 * in mA, and the apply button. DoLanguage maps the chosen language to a new
 * FormChannelCurrentManager_Model carrying those seven texts.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;



    class FormChannelCurrentManager_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {

            // Each language case builds a fresh model, so texts changed on one returned object do
            // not carry over into the next call.
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    // The ModbusStation property carries the slot column heading, shown as 插槽 or
                    // Slot, so this is the property to change when that column's heading changes.
                    return new FormChannelCurrentManager_Model
                    {
                        // 輸出通道耗電流設定
                        FormText = "輸出通道耗電流設定",

                        // 插槽
                        ModbusStation = "插槽",

                        // 模組名稱
                        ModuleName = "模組名稱",

                        // 現場耗電流
                        FieldCurrent = "現場耗電流",

                        // 通道
                        Channel = "通道",

                        // 電流 (mA)
                        Current = "電流 (mA)",

                        // 套用
                        Apply = "套用"
                    };
                // The zh_CN block sets the same seven properties as the other two; a property left
                // out of a block would keep its default value for that language.
                case Language_ENUM.zh_CN:
                    return new FormChannelCurrentManager_Model
                    {
                        // 输出通道耗电流设置 
                        FormText = "输出通道耗电流设置",

                        // 插槽 
                        ModbusStation = "插槽",

                        // 模块名称 
                        ModuleName = "模块名称",

                        // 现场消耗电流 
                        FieldCurrent = "现场消耗电流", 

                        // 通道 
                        Channel = "通道",

                        // 电流 (mA) 
                        Current = "电流 (mA)",

                        // 应用 
                        Apply = "应用"
                    };
                case Language_ENUM.en_US:
                    return new FormChannelCurrentManager_Model
                    {
                        // Output Channel Current Consumption Settings
                        FormText = "Output Channel Current Consumption Settings",

                        // Slot
                        ModbusStation = "Slot",

                        // Module Name
                        ModuleName = "Module Name",

                        // Field Current Consumption
                        FieldCurrent = "Field Current Consumption",

                        // Channel
                        Channel = "Channel",

                        // Current (mA)
                        Current = "Current (mA)",

                        // Apply
                        Apply = "Apply"
                    };

                // An unhandled language returns null; no language falls back to another language's
                // texts.
                default:
                    return null;

            }
        }
    }
}
