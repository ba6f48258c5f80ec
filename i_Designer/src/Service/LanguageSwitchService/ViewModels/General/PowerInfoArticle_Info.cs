/*
 * Supplies the labels and sentence pieces of the power status summary. They cover counts of power
 * modules and I/O modules, the 5V system and 24V field status headings, the word for insufficient,
 * pieces that frame a slot number in shortage sentences, and headings for consumed and still
 * available current in mA for both supplies. DoLanguage switches on the requested language and
 * returns a new PowerInfoArticle_Model with those thirteen texts set for it.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;

    partial class PowerInfoArticle_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            // Every case returns at once, so the braces around each block only open a scope and
            // the switch never falls through.
            switch (language)
            {
                // slotStart and InsufficientCurrentStart read as the two halves around one slot
                // number, as do slot and InsufficientPowerSupply; Chinese needs no spaces, so with
                // slot 3 placed between them they read 自插槽3起，電流不足 and 插槽3前供電不足.
                case Language_ENUM.zh_TW:
                    {
                        return new PowerInfoArticle_Model
                        {
                            // 電源模組數量
                            PowerCount = "電源模組數量",

                            // 系統(5V)狀態 
                            SystemCurrentStatus = "系統(5V)狀態",

                            // 現場(24V)狀態 
                            FieldCurrentStatus = "現場(24V)狀態",

                            // 不足
                            InsufficientCurrent = "不足",

                            // 自插槽
                            slotStart = "自插槽",

                            // 起，電流不足 
                            InsufficientCurrentStart = "起，電流不足",

                            // 插槽 
                            slot = "插槽",

                            //前供電不足 
                            InsufficientPowerSupply = "前供電不足",

                            // 系統(5V)可用電流 (mA)
                            SystemCurrentRemainingConsumption = "系統(5V)可用電流 (mA)",

                            //現場(24V)可用電流 (mA)
                            FieldCurrentRemainingConsumption = "現場(24V)可用電流 (mA)",

                            //I/O模組數量
                            ModuleCount = "I/O模組數量",

                            // 系統(5V)耗電流 (mA)
                            SystemCurrentConsumption = "系統(5V)耗電流 (mA)",

                            //現場(24V)耗電流 (mA)
                            FieldCurrentConsumption = "現場(24V)耗電流 (mA)"
                        };
                    }
                // The zh_CN texts carry the same pieces as zh_TW, with 消耗电流 in the consumption
                // headings where zh_TW has 耗電流.
                case Language_ENUM.zh_CN:
                    {
                        return new PowerInfoArticle_Model
                        {
                            // 电源模块数量 
                            PowerCount = "电源模块数量",

                            // 系统(5V)状态 
                            SystemCurrentStatus = "系统(5V)状态",

                            // 现场(24V)状态 
                            FieldCurrentStatus = "现场(24V)状态",

                            // 不足 
                            InsufficientCurrent = "不足",

                            // 自插槽 
                            slotStart = "自插槽",

                            // 起，电流不足 
                            InsufficientCurrentStart = "起，电流不足",

                            // 插槽 
                            slot = "插槽",

                            // 前供电不足 
                            InsufficientPowerSupply = "前供电不足",

                            // 系统(5V)可用电流 (mA) 
                            SystemCurrentRemainingConsumption = "系统(5V)可用电流 (mA)",

                            // 现场(24V)可用电流 (mA) 
                            FieldCurrentRemainingConsumption = "现场(24V)可用电流 (mA)",

                            // I/O模块数量 
                            ModuleCount = "I/O模块数量",

                            // 系统(5V)消耗电流 (mA) 
                            SystemCurrentConsumption = "系统(5V)消耗电流 (mA)",

                            // 现场(24V)消耗电流 (mA) 
                            FieldCurrentConsumption = "现场(24V)消耗电流 (mA)"
                        };
                    }
                    // Here the pieces carry their own spaces: slotStart ends with one and
                    // InsufficientCurrentStart begins with one, so with slot 3 between them the
                    // text reads From slot 3 onward: Insufficient current, and slot, 3 and
                    // InsufficientPowerSupply read Slot 3: Insufficient power supply before this
                    // point; trimming these strings would run the number into the words.
                    case Language_ENUM.en_US:
                    {
                        return new PowerInfoArticle_Model
                        {
                            // Power Module Count
                            PowerCount = "Power Module Count",

                            // System Status (5V)
                            SystemCurrentStatus = "System Status (5V)",

                            // Field Status (24V)
                            FieldCurrentStatus = "Field Status (24V)",

                            // Insufficient
                            InsufficientCurrent = "Insufficient",

                            // From slot
                            slotStart = "From slot ",

                            // onward: Insufficient current
                            InsufficientCurrentStart = " onward: Insufficient current",

                            // Slot
                            slot = "Slot ",

                            // : Insufficient power supply before this point
                            InsufficientPowerSupply = ": Insufficient power supply before this point",

                            // Available System Current (5V) (mA)
                            SystemCurrentRemainingConsumption = "Available System Current (5V) (mA)",

                            // Available Field Current (24V) (mA)
                            FieldCurrentRemainingConsumption = "Available Field Current (24V) (mA)",

                            // I/O Modules Count
                            ModuleCount = "I/O Modules Count",

                            // System Current Consumption (5V) (mA)
                            SystemCurrentConsumption = "System Current Consumption (5V) (mA)",

                            // Field Current Consumption (24V) (mA)
                            FieldCurrentConsumption = "Field Current Consumption (24V) (mA)"
                        };



                    }
                // Unhandled languages get null, with no fallback to another language.
                default: return null;
            }
        }
    }
}
