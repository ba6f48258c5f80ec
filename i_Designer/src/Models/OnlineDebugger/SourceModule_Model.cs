/*
 * Internal holder pairing ModuleName with ModbusID and ModbusRTUModuleID, all stored as strings.
 */
namespace i_Designer.Models.OnlineDebugger
{
    class SourceModule_Model
    {
        public string ModbusID { get; set; }
        public string ModuleName { get; set; }
        public string ModbusRTUModuleID { get; set; }
    }
}
