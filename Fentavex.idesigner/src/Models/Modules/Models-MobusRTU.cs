/*
 * Settings of a Modbus RTU module: lists of sub-module and port configurations, sub-module counts
 * and sizes, and check results from a save. The four list members are public fields initialized
 * empty, so they are not null on a new object, while the list properties start null.
 * IModule_Model.Clone also copies list fields, so a clone gets its own outer lists holding the
 * same entries.
 */
using i_Designer;
using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    public class ModbusRTU_Model : IModule_Model
    {
        /// <summary>
        /// Sub-module settings of the card, one entry per configured sub-module.
        /// </summary>
        public List<SubModule_Model> ModbusRTUSubModuleList = new List<SubModule_Model>();

        /// <summary>
        /// The list starts empty while m_CurrentPortIndex starts at 0, so reading the current port
        /// by index needs at least one entry added first.
        /// </summary>
        public List<ModbusRTUPortConfig_Model> ModbusRTUPortConfigList = new List<ModbusRTUPortConfig_Model>();

        public List<short> SubModuleTypeList = new List<short>();

        public List<byte> SubModuleFunctionCodeList = new List<byte>();

        public byte? ModbusRTUModeEnable { get; set; }

        /// <summary>
        /// Check results of the save: one entry per port, and one for the sub-module settings.
        /// </summary>
        public List<bool> IsPortSettingsCorrect { get; set; }

        public bool IsSubFSettingsCorrect { get; set; }

        public byte? SubModuleCount { get; set; }

        public byte? SubModuleInputCount { get; set; }

        public byte? SubModuleOutputCount { get; set; }

        /// <summary>
        /// Input and output sizes are nullable signed 16-bit values; the counts above are nullable
        /// bytes, 0 to 255.
        /// </summary>
        public short? SubModuleInputSize { get; set; }

        public short? SubModuleOutputSize { get; set; }

        public ushort SubModuleType { get; set; }

        public short SubModuleFunctionCode { get; set; }

        /// <summary>
        /// Index of the selected entry in ModbusRTUPortConfigList; it starts at 0.
        /// </summary>
        public int m_CurrentPortIndex { get; set; } = 0;

        public ENUMS.PortMode CurrentPortMode = ENUMS.PortMode.None;
    }

    public class ModbusRTUPortConfig_Model
    {
        /// <summary>
        /// Port is the only non-nullable member, so an unset port reads as 0.
        /// </summary>
        public byte Port { get; set; }

        public byte? Mode { get; set; }

        public byte? SerialMode { get; set; }

        public byte? Format { get; set; }

        public byte? BaudRate { get; set; }

        public byte? CustomBaudRateEnable { get; set; }

        /// <summary>
        /// CustomBaudRate is ushort, at most 65535, and is stored apart from the BaudRate byte.
        /// </summary>
        public ushort? CustomBaudRate { get; set; }

        public byte? CharPitch { get; set; }

        public byte? DataInputHandleMode { get; set; }

        public byte? DataOutputMode { get; set; }

        public ushort? CMDDelayTime { get; set; }

        public ushort? OutputModuleReturnTime { get; set; }

        public byte? OutputModuleControlEnable { get; set; }

        public byte? OutputModuleControlMode { get; set; }

        public byte? PowerOnOutputModuleControlMode { get; set; }

        public byte? SlaveID { get; set; }

        public ushort? ResponseTime { get; set; }

        public ushort? CMDResponseTimeout { get; set; }

        public byte? CommunicationReturnMode { get; set; }
    }
}
