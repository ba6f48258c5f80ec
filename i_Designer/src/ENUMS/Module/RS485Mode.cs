/*
 * Backed by ushort; the two values differ only in bit 15, which Slave sets.
 */
namespace i_Designer.ENUMS.Module
{
    public enum RS485Mode : ushort
    {
        Master = 0x4000,
        Slave = 0xC000
    }
}
