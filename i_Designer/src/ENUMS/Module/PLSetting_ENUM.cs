namespace i_Designer.ENUMS.Module
{
    /// <summary>
    /// Register codes of the pulse (PL) module settings, as stored in PL_Model and sent to the device.
    /// </summary>
    public enum SlaveDataMode_16bits_ENUM : byte
    {
        BA = 0,
        AB = 1
    }

    public enum SlaveDataMode_32bits_ENUM : byte
    {
        DCBA = 0,
        ABCD = 1,
        CDAB = 2,
        BADC = 3
    }

    public enum PulseMode_ENUM : byte
    {
        PulsePlusReverse = 0,   // 脈沖 + 方向
        PTO = 1                 // 雙脈沖
    }

    /// <summary>
    /// The value is the homing method number.
    /// </summary>
    public enum HomingMode_ENUM : byte
    {
        Mode19 = 19,
        Mode21 = 21,
        Mode24 = 24,
        Mode28 = 28
    }

    public enum InputLogic_ENUM : byte
    {
        Normal_HOMIO_SON = 0,           // 限位常開，原點剎車常開
        Normal_HOMIO_SONinvert = 1,     // 限位常開，原點剎車常閉
        Inverted_HOMIO_SON = 2,         // 限位常閉，原點剎車常開
        Inverted_HOMIO_SONinvert = 3    // 限位常閉，原點剎車常閉
    }
}
