/*
 * Provides the firmware update dialog's captions and progress messages in three languages. These
 * cover the column headers for station, module name and the current and newest firmware versions,
 * the start and stop buttons, and the status texts shown while an update is cancelled, the system
 * restarts, the module list reloads or an update file downloads. DoLanguage chooses the case from
 * the enum and returns a freshly built model, or null when the value matches none of the cases.
 */
using System;

namespace i_Designer.Service.LanguageSwitchService.ViewModels.General
{
    internal class FormFirmwareUpdate_Info : ILanguageSwitch_Info
    {
        /// <summary>
        /// The result is typed as the base model, so cast it to FormFirmwareUpdate_Model to reach
        /// the update-specific texts.
        /// </summary>
        public Models.ILanguageSwitch_Model DoLanguage(ENUMS.LanguageSwitch.Language_ENUM language)
        {
            switch (language)
            {
                case ENUMS.LanguageSwitch.Language_ENUM.zh_TW:
                    return new Models.General.FormFirmwareUpdate_Model
                    {
                        FormText = "韌體更新",
                        ModbusStation = "站號",
                        ModbusName = "模組名稱",
                        CurrentFirmwareVer = "當前韌體版本",
                        NewestFirmwareVer = "最新韌體版本",
                        Update = "開始更新",
                        StopUpdate = "停止更新",
                        FirmwreUpdateCancel = "更新取消中",
                        FirmwreUpdate50upCancel = "更新取消中\n超過50%仍會完成當前模組更新",
                        SystemReset = "系統重啟中",
                        Waiting = "請稍後...",
                        Reloading = "重新載入模組資訊",
                        UpdateFileDownload = "韌體更新檔下載中...",
                        ResponseError = "命令不支援",
                    };
                case ENUMS.LanguageSwitch.Language_ENUM.zh_CN:
                    return new Models.General.FormFirmwareUpdate_Model
                    {
                        FormText = "韧体更新",
                        ModbusStation = "站号",
                        ModbusName = "模组名称",
                        CurrentFirmwareVer = "当前韧体版本",
                        NewestFirmwareVer = "最新韧体版本",
                        Update = "开始更新",
                        StopUpdate = "停止更新",
                        FirmwreUpdateCancel = "更新取消中",
                        FirmwreUpdate50upCancel = "更新取消中\n超過50%仍會完成當前模組更新",
                        SystemReset = "系统重启中",
                        Waiting = "請稍後...",
                        Reloading = "重新载入模组资讯",
                        UpdateFileDownload = "韧体更新档下载中...",
                        ResponseError = "命令不支援",
                    };
                // The English cancel text breaks into three lines wherever its label honours the
                // \n breaks, while the Chinese texts break into two, so the space it is shown in
                // has to fit the longer one.
                case ENUMS.LanguageSwitch.Language_ENUM.en_US:
                    return new Models.General.FormFirmwareUpdate_Model
                    {
                        FormText = "Firmware Update",
                        ModbusStation = "Modbus Station",
                        ModbusName = "Modbus Name",
                        CurrentFirmwareVer = "Current Firmware Version",
                        NewestFirmwareVer = "Newest Firmware Version",
                        Update = "Start Update",
                        StopUpdate = "Stop Updating",
                        FirmwreUpdateCancel = "Update is being canceled",
                        FirmwreUpdate50upCancel = "Update is being canceled. \nif over 50%, the current module \nupdate will still be completed.",
                        SystemReset = "System is rebooting",
                        Waiting = "Please wait...",
                        Reloading = "Reload module information",
                        UpdateFileDownload = "Firmware Update file downloading...",
                        ResponseError = "Command not supported",
                    };
                // Any enum value outside zh_TW, zh_CN and en_US falls through to null, so the
                // caller has to guard before reading Update or StopUpdate.
                default: return null;
            }
        }
    }
}
