namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes, so new entries belong at the end or every consumer indexed
    /// by number must change with them.
    /// </summary>
    public enum CouplerIndex
    {
        DeviceName,          // 產品名稱
        SystemStayTime,      // 駐留時間
        RecoverEnable,       // 是否還原
        EthernetIP,          // IP 位址
        EthernetMask,        // 子網路遮罩
        EthernetGateway,     // 預設閘道
        EthernetMAC,         // Mac位址
        FirmwareVersion,     // 韌體版本
        HardwareVersion,     // 硬體版本
        SerialNumber,        // 序號
        VendorID,            // Vendor Id
        ProductCode,         // Product Code
        Revision,            // Revision
        AliasAddress,        // Alias Address
        ConfigureAddress,    // Configured Station Address
        TimeLock,            // Time Lock
        /// <summary>
        /// Unlike the entries above, these two are filled from the Master PLC setting rather than
        /// from the coupler itself.
        /// </summary>
        SystemStatus,        // 系統狀態 資料來源:Master PLC設定
        RegisterData         // 上線下線狀態 資料來源:Master PLC設定
    }
}
