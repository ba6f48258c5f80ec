/*
 * Settings and identity of an M series four-channel analog module, laid out flat with one property
 * per channel instead of lists, and not derived from IModule_Model. Its ModbusID is text, unlike
 * the nullable byte in IModule_Model.
 */
namespace Fentavex.idesigner.Models.MSeries
{
    public class MSeriesAnalogPlus_Model
    {
        //General Settings

        public string ModbusID { get; set; }

        public bool isModuleAlive { get; set; }

        //Module Infomation
        public string ModuleName { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }

        //CH1
        public string Ch1_AnalogModeType { get; set; }

        //CH2
        public string Ch2_AnalogModeType { get; set; }

        //CH3
        public string Ch3_AnalogModeType { get; set; }

        //CH4
        public string Ch4_AnalogModeType { get; set; }

        //Operation Setting
        //Offset Settings
        public short Ch1_Offset { get; set; }

        public short Ch2_Offset { get; set; }

        public short Ch3_Offset { get; set; }

        public short Ch4_Offset { get; set; }

        //Upper Limit
        public short Ch1_UpLimit { get; set; }

        /// <summary>
        /// Offsets and limits are signed 16-bit, so each lies between -32768 and 32767; channels 1
        /// to 4 repeat the same pattern.
        /// </summary>
        public short Ch2_UpLimit { get; set; }

        public short Ch3_UpLimit { get; set; }

        public short Ch4_UpLimit { get; set; }

        //Lower Limit

        public short Ch1_DownLimit { get; set; }

        public short Ch2_DownLimit { get; set; }

        public short Ch3_DownLimit { get; set; }

        public short Ch4_DownLimit { get; set; }
    }
}
