using System;

namespace i_Designer.ENUMS
{
    /// <summary>
    /// 系統狀態 (來自韌體 GetSystemStatus)
    /// </summary>
    public enum SystemStatus : byte
    {
        /// <summary>
        /// The values are compared with the raw status byte, so they must not be renumbered.
        /// </summary>
        STOP = 0,
        START = 1,
        // 0x63 讀回 0: 停止 (只在停止時讀取設定)
        Stop = STOP, STOP_MODE = STOP, IDLE = STOP, SystemIdle = STOP,
        CONFIG = STOP, CONFIG_MODE = STOP,
        // C 連線: 停止時為 Run_Mode, 運行時為 Config_Mode (詢問是否停止系統)
        Run_Mode = STOP,
        Preparation = STOP,
        Normal = STOP, MODE_NORMAL = STOP,
        // 0x63 讀回 1: 運行 (讀取設定前程式先寫入 Normal)
        RUN = START, Run = START, RUNNING = START, Running = START, RUN_MODE = START, Config_Mode = START, OPERATE_MODE = START,
        Boot = START, Maintain = START, MODE_CONFIG = START, Sleep = START,
        ONLINE = START, Online = START, POLLING = START,
        // GX 授權狀態
        Trail = 2,
        // 模組回報錯誤
        ERROR = 4, ErrorCode = ERROR, EtherCatEvent = ERROR,
        /// <summary>
        /// 255 falls outside the STOP and START values.
        /// </summary>
        NONE = 255,
        // 讀取失敗 / 未讀
        MODE_NULL = NONE, NOT_DEFINED = NONE, UNKNOW = NONE, Unknown = NONE,
        Status_ENUM_RTU = NONE, DEFAULT = NONE, NoConnect = NONE, Communication_Error = NONE
    }

    /// <summary>
    /// 功能開關狀態 (用於 WDT / DHCP / CAN / Webpage)
    /// 0x00=停止 / 0x01=啟動 / 0xFF=失敗
    /// </summary>
    public enum FeatureState : byte
    {
        /// <summary>
        /// Each member maps one-to-one onto a raw status byte, so the values must stay fixed.
        /// </summary>
        OFF = 0x00,
        ON = 0x01,
        /// <summary>
        /// 0xFF marks a failed operation, not a third on/off state.
        /// </summary>
        Error = 0xFF,
        Off = OFF, Disable = OFF, On = ON, Enable = ON,
        ERROR = Error, Default = Error, None = Error, Unknown = Error
    }

    /// <summary>
    /// 系統錯誤旗標 (Bitmask, 來自韌體 SystemManager.c)
    /// </summary>
    [Flags]
    public enum SystemErrorFlags : uint
    {
        /// <summary>
        /// None, with no bits set, is different from NoError, which is bit 0. A mask can hold
        /// NoError together with error bits, so test each bit with HasFlag.
        /// </summary>
        None                    = 0u,
        NoError                 = 1u << 0,   // bit 0

        // 啟動 / FLASH
        FirstBootNoFlashInfo    = 1u << 1,   // bit 1
        /// <summary>
        /// Each member is a single bit, so several conditions can be set in one uint at the same
        /// time.
        /// </summary>
        FlashSizeExceeded       = 1u << 2,   // bit 2
        FlashCrcMismatch        = 1u << 3,   // bit 3
        AppJumpFailed           = 1u << 4,   // bit 4

        // Slave / 電源
        SlaveNotPowered         = 1u << 5,   // bit 5
        OverVoltageOrCurrent    = 1u << 6,   // bit 6

        // AI / Slave 配對
        AIDacError              = 1u << 7,   // bit 7

        // AIServer
        FlashWriteOrEraseFailed = 1u << 8,   // bit 8
        NoPairingRecordInFlash  = 1u << 9,   // bit 9
        PairingMismatchOnBoot   = 1u << 10,  // bit 10
        NoSlavesFoundOnBoot     = 1u << 11,  // bit 11
        SlaveTimeoutInPolling   = 1u << 12,  // bit 12
        OpticalPairingFailed    = 1u << 13,  // bit 13

        // SystemManager 啟動修復
        App1TooLarge            = 1u << 14,  // bit 14
        HotplugRecoveryFailed   = 1u << 15,  // bit 15

        // 暫測時失敗
        PhyInitFailed           = 1u << 16,  // bit 16
        /// <summary>
        /// The highest bit defined is 17. Bits 18–31 have no name here and will print as a number.
        /// </summary>
        DataAddressOutOfRange   = 1u << 17,  // bit 17
    }
}
