namespace i_Designer.ENUMS
{
    /// <summary>
    /// None is first, so it is 0 and becomes the default for an uninitialized value. Online and
    /// project settings alternate in pairs for each series.
    /// </summary>
    public enum Feature_ENUM
    {
        /// <summary>
        /// 無
        /// </summary>
        None,

        /// <summary>
        /// 公司首頁
        /// </summary>
        HomePage,

        /// <summary>
        /// 嵌入式閘道器線上設定
        /// </summary>
        MSeriesOnlineSetting,

        /// <summary>
        /// 嵌入式閘道器專案設定
        /// </summary>
        MSeriesProjectSetting,

        /// <summary>
        /// 分散式系統線上設定
        /// </summary>
        CSeriesOnlineSetting,

        /// <summary>
        /// 分散式系統專案設定
        /// </summary>
        CSeriesProjectSetting,

        /// <summary>
        /// NEMO系列線上設定
        /// </summary>
        NemoSeriesOnlineSetting,

        /// <summary>
        /// NEMO系列專案設定
        /// </summary>
        NemoSeriesProjectSetting,

        /// <summary>
        /// GX系列線上設定
        /// </summary>
        GXSeriesOnlineSetting,

        /// <summary>
        /// GX系列專案設定
        /// </summary>
        GXSeriesProjectSetting,

        /// <summary>
        /// 節點 (類型碼加0x3000)
        /// </summary>
        Node,

        /// <summary>
        /// 子節點 (類型碼加0x3000)
        /// </summary>
        NodeSub
    }
}
