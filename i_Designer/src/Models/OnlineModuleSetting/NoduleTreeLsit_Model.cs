/*
 * Public data holder with five properties; ModuleIndex is the only int, while ModbusID,
 * ModuleSlot, ModuleName and AsciiInfo are strings.
 */
namespace i_Designer.Models.OnlineModuleSetting
{
    public class NoduleTreeLsit_Model
    {
        public string ModbusID { get; set; }
        public string ModuleSlot { get; set; }
        public int ModuleIndex { get; set; }
        public string ModuleName { get; set; }
        public string AsciiInfo { get; set; }
    }
}
