/*
 * Identity and liveness of an M series relay module, with the Modbus ID held as text.
 */
namespace Fentavex.idesigner.Models.MSeries
{
    public class MSeriesRelayPlus_Model
    {
        public string ModbusID { get; set; }

        public bool isModuleAlive { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }
    }
}
