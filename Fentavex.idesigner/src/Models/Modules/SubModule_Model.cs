/*
 * One sub-module entry of the kind held in ModbusRTU_Model.ModbusRTUSubModuleList; it inherits
 * every IModule_Model member and Clone. Only ModuleSlot is non-nullable, so an unset slot reads as
 * 0.
 */
namespace Fentavex.idesigner.Models.Modules
{
    public class SubModule_Model : IModule_Model
    {
        public byte ModuleSlot { get; set; }

        public string ModuleIndex { get; set; }

        public byte? SubModuleIndex { get; set; }

        public ushort? SubModuleType { get; set; }

        public byte? SubModuleModbusID { get; set; }

        public byte? SubModuleFunctionCode { get; set; }

        public ushort? SubModuleAddress { get; set; }

        public ushort? SubModuleSize { get; set; }

        public byte? SubModulePort { get; set; }

        public byte? SubModuleMode { get; set; }

        public ushort? SubModuleDelayTime { get; set; }

        public byte? SubModuleByteSwap { get; set; }
    }
}
