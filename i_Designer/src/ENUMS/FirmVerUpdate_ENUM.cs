namespace i_Designer.ENUMS
{
    /// <summary>
    /// Explicit values keep the stored numbers stable. FirmVerFormatError is 0, so it is also the
    /// default value of an unset field.
    /// </summary>
    public enum FirmVerUpdate_ENUM
    {
        /// <summary>
        /// 韌體版本格式錯誤
        /// </summary>
        FirmVerFormatError = 0,

        /// <summary>
        /// 無資料
        /// </summary>
        NoData = 1,

        /// <summary>
        /// 無須更新
        /// </summary>
        NoNeedToUpdate = 2,

        /// <summary>
        /// 有較新版本
        /// </summary>
        HaveNewerFirmVer = 3,
    }
}
