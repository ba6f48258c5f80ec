/*
 * Settings of an M series RTD module: one resistance mode, wiring mode and temperature unit for
 * the whole module, and a signed 16-bit offset for each of four channels.
 */
namespace Fentavex.idesigner.Models.MSeries
{
    public class MSeriesRTDPlus_Model
    {
        //General Settings
        public string ModbusID { get; set; }

        public bool isModuleAlive { get; set; }

        //Module Infomation
        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }

        //Operation Setting
        public short ResistanceMode { get; set; }

        public byte WiringMode { get; set; }

        public byte TemperatureUnit { get; set; }

        public short Ch1_Offset { get; set; }

        public short Ch2_Offset { get; set; }

        public short Ch3_Offset { get; set; }

        public short Ch4_Offset { get; set; }
    }
}
