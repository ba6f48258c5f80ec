using i_Designer.ENUMS;

namespace i_Designer.Service.TagInfoService.Models
{
    /// <summary>
    /// One tag row of the tag info grid; addresses are hex text ("0x0000"), Value is filled while polling.
    /// </summary>
    public class TagInfo_Model
    {
        public int ModuleGroupIndex { get; set; }

        public int ModbusID { get; set; }

        /// <summary>
        /// ModbusID of the sub-module behind an SP01T/CM111 card; 0 for other modules.
        /// </summary>
        public int SubModuleModbusID { get; set; }

        public string Name { get; set; }

        public string ModuleName { get; set; }

        public string InputBit { get; set; }

        public string OutputBit { get; set; }

        public string InputWord { get; set; }

        public string OutputWord { get; set; }

        public string Value { get; set; }

        public string ResponseMode_16bit { get; set; }

        public string ResponseMode_32bit { get; set; }

        public bool IsOutput { get; set; }

        public TagDataType DataType { get; set; }
    }
}
