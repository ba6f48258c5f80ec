/*
 * Codes that RTU_SaveProcess puts in TryCatchResult_Model.ErrorCode, one per failing write. The
 * values are the ones the older copy of the save (UcCSeriesOnlineArticle.SaveProcess.Older.cs) writes as numbers
 * for the same calls; Initial is success and Unknow (246) the exception that RunWorkerCompleted
 * answers with the detailed dialog.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.CSeries
{
    internal enum ErrorCode
    {
        Initial = 0,
        Unknow = 246,
        LightPlusFail = 864,
        ReadModeStatusFail = 867,
        PairFail = 4192,
        Write_RunningFail = 4195,
        SetSystemStayTimeFail = 4196,
        SetRecoverEnableFail = 4201,
        Write_EtherNet_IPFail = 4225,
        Write_EtherNet_MaskFail = 4226,
        Write_EtherNet_GatewayFail = 4227,
        WriteTokenFail = 4229,
        WriteOffsetFail = 4257,
        WriteLimitFail = 4258,
        WriteAnalogVoltageStatusFail = 4259,
        WriteAnalogCurrentStatusFail = 4260,
        WriteRTSettingFail = 4267,
        WriteProtocollCurveConfigFail = 4289,
        ClearProtocollCurveConfigFail = 4290,
        WriteModbusPortConfigFail = 4294,
        HCWriteCountModeFail = 4304,
        HCWriteDefaultCountFail = 4305,
        HCWriteEncoderMulFail = 4307,
        HCWriteEncoderPropertyFail = 4309,
        HCWriteMeasureTypeFail = 4310,
        HCWriteInputTypeFail = 4311,
        HCWriteDIConfigFail = 4312,
        HCWriteDOModeFail = 4314,
        HCWriteDOCompareConfigFail = 4315
    }
}
