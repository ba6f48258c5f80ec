/*
 * Supplies the captions for the virtual module manager window, which has a toolbox side and a
 * current-selection side. DoLanguage returns a new FormSubModuleManagerInfo_Model for zh_TW, zh_CN
 * or en_US and null for anything else. No state is kept between calls.
 */
using i_Designer.Service.LanguageSwitchService.Models;
using i_Designer.Service.LanguageSwitchService.Models.General;
using i_Designer.ENUMS.LanguageSwitch;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.CSeries
{
    /// <summary>
    /// Stateless implementation of ILanguageSwitch_Info.
    /// </summary>
    partial class FormSubModuleManager_Info : ILanguageSwitch_Info
    {
        public ILanguageSwitch_Model DoLanguage(Language_ENUM language)
        {
            switch (language)
            {
                // RightUp, RightDown, RightRemove and RightClear caption the actions on the
                // current-selection list. LeftAddModule captions the action that adds a toolbox
                // entry to that list.
                case Language_ENUM.zh_TW:
                    return new FormSubModuleManagerInfo_Model()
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
                        FuncCode = "功能碼"
                    };
                // This branch sets the same sixteen properties as the other two; a property added
                // to the model must be set in all three.
                case Language_ENUM.zh_CN:
                    return new FormSubModuleManagerInfo_Model()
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
                        FuncCode = "功能碼"

                    };
                // FormTitle_1 and FormTitle_2 are the opening and closing halves of the window
                // title, placed around a slot number. With slot 3 between them, the English pair
                // reads "(Slot:3) Virtual Module Manager".
                case Language_ENUM.en_US:
                    return new FormSubModuleManagerInfo_Model()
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
                        FuncCode = "FC"
                    };
                // Every enum value without its own case above reaches here.
                default:
                    // The caller gets null rather than a partly filled model, so it must check
                    // before reading captions.
                    return null;
            }
        }
    }
}
