namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// M series master: two side serial ports (Port1, Port2) and the local port; parity, data bits
    /// and stop bits are text, modes and baud rates are byte codes, counts and timeouts are null
    /// when not read.
    /// </summary>
    public class Master_Model : IModule_Model
    {
        public byte? SlaveCount { get; set; }

        public byte SystemStatus { get; set; }

        public bool FirmVerUpto140r { get; set; }

        //Serial Port Left
        public byte Port1CommunicationMode { get; set; }

        public byte Port1BaudRate { get; set; }

        public string Port1Parity { get; set; }

        public string Port1DataBits { get; set; }

        public string Port1StopBits { get; set; }

        public ushort? Port1TimeOut { get; set; }

        //Serial Port Right
        public byte Port2CommunicationMode { get; set; }

        public byte Port2BaudRate { get; set; }

        public string Port2Parity { get; set; }

        public string Port2DataBits { get; set; }

        public string Port2StopBits { get; set; }

        public ushort? Port2TimeOut { get; set; }

        //Local Port
        public byte LocalPortCommunicationMode { get; set; }

        public byte LocalPortBaudRate { get; set; }

        public string LocalPortParity { get; set; }

        public string LocalPortDataBits { get; set; }

        public string LocalPortStopBits { get; set; }

        public ushort? LocalPortTimeOut { get; set; }

        public byte? LocalPortReSendCount { get; set; }

        public byte LocalPortErrorProcess { get; set; }

        public byte LocalPortErrorFeedback { get; set; }
    }
}
