/*
 * Codes that Process_FirmwareUpdate_2 and Process_Reset put in TryCatchResult_Model.ErrorCode.
 * The values are the ones the older copy of these steps (UcGXSeriesOnlineArticle.ImportFirmware.Other.cs) and
 * fmFirmwareUpdate write as numbers for the same calls; UNKNOW_ERROR (255) and
 * ERROR_RESET_EXCEPTION (252) are the exceptions RunWorkerCompleted answers with the detailed dialog.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.GXSeries
{
    internal enum ErrorCode
    {
        SUCCESS = 0,
        ERROR_CMD14_CHECKSUM = 3,
        ERROR_BOOT = 4,
        ERROR_CMD20_CHECKSUM = 8,
        ERROR_CMD17_CHECKSUM = 9,
        ERROR_CMD14_COMMUNICATION = 19,
        ERROR_DLC_COMMUNICATION = 20,
        ERROR_CMD20_COMMUNICATION = 24,
        ERROR_CMD17_COMMUNICATION = 25,
        ERROR_OPEN_PORT_FAILED = 171,
        ERROR_RESET_EXCEPTION = 252,
        UNKNOW_ERROR = 255,
        ERROR_PAIR_FF_READ = 864,
        INVALID_SYS_STATUS = 867,
        ERROR_PAIR_RB_WRITE = 4192,
        READ_SYS_WRITE_FAILED = 4195,
        WRITE_FACTORY_FAILED = 4248,
        CMD_76_SET_FAILED = 4288,
        CMD_72_SET_FAILED = 4289,
        WRIT_SUBM_INIT_FAILED = 4290,
        CMD_70_SET_FAILED = 4294
    }
}
