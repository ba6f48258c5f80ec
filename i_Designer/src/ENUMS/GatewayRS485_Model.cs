namespace i_Designer.ENUMS
{
    /// <summary>
    /// RS485 mode word of the M series gateway; Master (0x4000) and Slave (0xC000) are in Module.RS485Mode.
    /// </summary>
    public enum GatewayRS485_Model : ushort
    {
        /// <summary>
        /// No mode written yet (mode flag bit 14 clear).
        /// </summary>
        UNDEFINED = 0x0000
    }
}
