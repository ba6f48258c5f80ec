namespace i_Designer.ENUMS
{
    /// <summary>
    /// Values are explicit and rise with the level of support. CouplerTestVersion_Pass is 4, so a
    /// greater-than-or-equal test against FullySupported also lets it through.
    /// </summary>
    public enum FeatureSupportStatus_ENUM
    {
        /// <summary>
        /// 待檢查
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 僅有基本功能
        /// </summary>
        BasicOnly = 1,

        /// <summary>
        /// 部分功能支援
        /// </summary>
        PartialSupported = 2,

        /// <summary>
        /// 完整功能支援
        /// </summary>
        FullySupported = 3,
        CouplerTestVersion_Pass = 4
    }
}
