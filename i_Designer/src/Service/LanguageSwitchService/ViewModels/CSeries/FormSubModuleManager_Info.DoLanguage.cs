/*
 * Maps a Language_ENUM value to a FormSubModuleManagerInfo_Model that holds the label text for a
 * slot's virtual module manager form, in traditional Chinese, simplified Chinese or English.
 * DoLanguage is the ILanguageSwitch_Info member of this part of the FormSubModuleManager_Info
 * partial class, and it returns the filled model through the ILanguageSwitch_Model interface.
 */
using i_Designer.ENUMS.LanguageSwitch;
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.CSeries
{
    partial class FormSubModuleManager_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// Builds a new model on every call, so no two callers share an instance and each may
        /// change its strings freely; a language outside the three cases returns null, which
        /// callers must check before reading any property.
        /// </summary>
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                case Language_ENUM.zh_TW:
                    {
                        // FormTitle_1 ends with an opening parenthesis and FormTitle_2 begins with
                        // the closing one, so the pair reads properly only with text between them,
                        // e.g. "(Slot:" + "3" + ") Virtual Module Manager" gives "(Slot:3) Virtual
                        // Module Manager".
                        FormSubModuleManagerInfo_Model model = new FormSubModuleManagerInfo_Model
                        {
                            FormTitle_1 = "(插槽:",
                            FormTitle_2 = ") 虛擬模組管理",
                            LeftTitle = "虛擬模組工具箱",
                            RightTile = "當前選擇虛擬模組",
                            LeftAddModule = "選擇模組",
                            RightUp = "上移",
                            RightDown = "下移",
                            RightRemove = "移除",
                            RightClear = "清空",
                            Save = "新增虛擬模組",
                            ModuleName = "模組名稱",
                            CurrentSettingPort = "當前設定通訊埠",
                            Master = "主站",
                            Slave = "從站",
                            FreePort = "自由端口模式",
                            FuncCode = "功能碼",
                        };
                        return model;
                    }
                // A property added to the model needs a value in all three cases; one left out
                // stays at its default for that language only.
                case Language_ENUM.zh_CN:
                    {
                        FormSubModuleManagerInfo_Model model = new FormSubModuleManagerInfo_Model
                        {
                            FormTitle_1 = "(插槽:",
                            FormTitle_2 = ") 虚拟模组管理",
                            LeftTitle = "虚拟模组工具箱",
                            RightTile = "当前选择虚拟模组",
                            LeftAddModule = "选择模组",
                            RightUp = "上移",
                            RightDown = "下移",
                            RightRemove = "移除",
                            RightClear = "清空",
                            Save = "新增虚拟模组",
                            ModuleName = "模组名称",
                            CurrentSettingPort = "当前设定通讯埠",
                            Master = "主站",
                            Slave = "从站",
                            FreePort = "自由端口模式",
                            FuncCode = "功能碼",
                        };
                        return model;
                    }
                case Language_ENUM.en_US:
                    {
                        // LeftAddModule spells out the full action here, while the Chinese cases
                        // use a short phrase, so the three cases are not word-for-word
                        // translations.
                        FormSubModuleManagerInfo_Model model = new FormSubModuleManagerInfo_Model
                        {
                            FormTitle_1 = "(Slot:",
                            FormTitle_2 = ") Virtual Module Manager",
                            LeftTitle = "Virtual Module Toolbox",
                            RightTile = "Current Virtual Module List",
                            LeftAddModule = "Add To Current Virtual Module List",
                            RightUp = "Up",
                            RightDown = "Down",
                            RightRemove = "Remove",
                            RightClear = "Clear",
                            Save = "Add Virtual Module",
                            ModuleName = "Module Name",
                            CurrentSettingPort = "Current Setting Port",
                            Master = "Master",
                            Slave = "Slave",
                            FreePort = "Free Port",
                            FuncCode = "FC",
                        };
                        return model;
                    }
                // Reached for any Language_ENUM member not listed above, or any integer cast to
                // the enum; no fallback language is chosen, so the result is null rather than the
                // English model.
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
