/*
 * Supplies the captions of the power current dialog in three languages: the window title, the
 * instruction label asking for the 24V field current the power supply can deliver, the current
 * column heading and the apply button. DoLanguage picks the language with a switch and returns a
 * new FormPowerCurrentManager_Model filled with that language's texts, typed as
 * ILanguageSwitch_Model.
 */
namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    using System.Runtime.ExceptionServices;

    using i_Designer.ENUMS.LanguageSwitch;
    using i_Designer.Service.LanguageSwitchService.Models;
    using i_Designer.Service.LanguageSwitchService.Models.General;
    using i_Designer.Service.LanguageSwitchService.ViewModels;



    class FormPowerCurrentManager_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    // The 8000 mA coupler limit exists only inside Label1's text and is written
                    // out again for each language, so changing it means editing all three labels;
                    // nothing here checks an entered current against it.
                    return new FormPowerCurrentManager_Model
                    {
                        //電源設定
                        FormText = "電源設定",

                        // 請設定當下環境使用電源供應器可提供現場(24V)電流(耦合器可承受最大電流為8000mA)
                        Label1 = "請設定當下環境使用電源供應器可提供現場(24V)電流(耦合器可承受最大電流為8000mA)",

                        //電流(mA)
                        Current = "電流 (mA)",

                        // 套用
                        Apply = "套用"
                    };
                case Language_ENUM.zh_CN:
                    return new FormPowerCurrentManager_Model
                    {
                        // 电源设置 
                        FormText = "电源设置",

                        // 请设置电源供应器可提供的现场(24V)电流（耦合器最大承受电流为 8000 mA） 
                        Label1 = "请设置电源供应器可提供的现场(24V)电流（耦合器最大承受电流为 8000 mA）",

                        // 电流 (mA) 
                        Current = "电流 (mA)",

                        //应用 
                        Apply = "应用"
                    };
                case Language_ENUM.en_US:
                    return new FormPowerCurrentManager_Model
                    {
                        // Power Settings
                        FormText = "Power Settings",

                        // Please set the available field current (24V) provided by the power supply. (Coupler max current capacity is 8000 mA)
                        Label1 = "Please set the available field current (24V) provided by the power supply. (Coupler max current capacity is 8000 mA)",

                        // Current (mA)
                        Current = "Current (mA)",

                        // Apply
                        Apply = "Apply"
                    };

                // Any language value other than the three handled ones yields null, so a caller
                // must test the result before reading its texts.
                default:
                    return null;

            }
        }
    }
}
