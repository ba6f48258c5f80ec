namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// RS485 channel codes of the M series gateway (registers 0x2038 + 4 × channel: baud, data bits,
    /// parity, stop bits), as M_GW_General reads and writes them.
    /// </summary>
    public enum DAP_BAUDRATE_ENUM : ushort
    {
        DAP_BAUDRATE_1200 = 0x01,
        DAP_BAUDRATE_2400 = 0x02,
        DAP_BAUDRATE_4800 = 0x03,
        DAP_BAUDRATE_9600 = 0x04,
        DAP_BAUDRATE_14400 = 0x05,
        DAP_BAUDRATE_19200 = 0x06,
        DAP_BAUDRATE_38400 = 0x07,
        DAP_BAUDRATE_57600 = 0x08,
        DAP_BAUDRATE_115200 = 0x09,
        DAP_BAUDRATE_230400 = 0x0A,
        DAP_BAUDRATE_1228800 = 0x0B,
        DAP_BAUDRATE_1572000 = 0x0C,
        DAP_BAUDRATE_2000000 = 0x0D
    }

    public enum DAP_DATABIT_ENUM : ushort
    {
        Type_8 = 0,
        Type_7 = 1
    }

    public enum DAP_PARITY_ENUM : ushort
    {
        DAP_PARITY_NONE = 0,
        DAP_PARITY_EVEN = 1,
        DAP_PARITY_ODD = 2
    }

    public enum DAP_STOPBIT_ENUM : ushort
    {
        Type_1 = 0,
        Type_2 = 1
    }
}
