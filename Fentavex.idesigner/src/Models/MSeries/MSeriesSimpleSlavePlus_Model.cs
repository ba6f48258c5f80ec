namespace Fentavex.idesigner.Models.MSeries
{
    /// <summary>
    /// Simple slave; its ModbusID is a ushort, wider than the byte used by Master_Model.
    /// </summary>
    public class MSeriesSimpleSlavePlus_Model
    {
        public ushort ModbusID { get; set; }

        public ushort Type { get; set; }

        public byte BaudRate { get; set; }

        public byte CommunicationMode { get; set; }

        public string Parity { get; set; }

        public string DataBits { get; set; }

        public string StopBits { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }
    }
}
