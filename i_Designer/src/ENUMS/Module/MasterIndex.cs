namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Members are positional indexes. Port 1, port 2 and the local port each have their own serial
    /// group, so reordering any group shifts every later index.
    /// </summary>
    public enum MasterIndex
    {
        ModbusID,                       // ModbusID
        Port1BaudRate,                  // 車道1-鮑率
        Port1Parity,                    // 車道1-校驗
        Port1DataBits,                  // 車道1-資料位
        Port1StopBits,                  // 車道1-中止位元
        Port1TimeOut,                   // 車道1-超時
        Port2BaudRate,                  // 車道2-鮑率
        Port2Parity,                    // 車道2-校驗
        Port2DataBits,                  // 車道2-資料位
        Port2StopBits,                  // 車道2-中止位元
        Port2TimeOut,                   // 車道2-超時
        LocalPortBaudRate,              // LOCAL PORT鮑率
        LocalPortParity,                // LOCAL PORT校驗
        LocalPortDataBits,              // LOCAL PORT資料位
        LocalPortStopBits,              // LOCAL PORT中止位
        LocalPortTimeOut,               // LOCAL PORT超時
        /// <summary>
        /// Only the local port has resend and error-handling entries; the two numbered ports have
        /// none.
        /// </summary>
        LocalPortReSendCount,           // 重發次數
        LocalPortErrorProcess,          // 錯誤處理
        LocalPortErrorFeedback,         // 錯誤反饋

        FirmwareVersion,                // 韌體版本
        HardwareVersion,                // 硬體版本
        SerialNumber                    // 序號
    }
}
