/*
 * Holds the settings of an M series master as plain properties: a system status, a slave count and
 * three serial ports (left, right and local). For each port, communication mode and baud rate are
 * byte codes, while parity, data bits and stop bits are text.
 */
namespace Fentavex.idesigner.Models.Modules
{
    public class Master_Model : IModule_Model
    {
        public byte SystemStatus { get; set; }

        public byte? SlaveCount { get; set; }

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

        //Local Serial Port
        public byte LocalPortCommunicationMode { get; set; }

        public byte LocalPortBaudRate { get; set; }

        public string LocalPortParity { get; set; }

        public string LocalPortDataBits { get; set; }

        public string LocalPortStopBits { get; set; }

        public ushort? LocalPortTimeOut { get; set; }

        /// <summary>
        /// Only the local port has a resend count and error process and feedback fields; the left
        /// and right ports have none of these.
        /// </summary>
        public byte? LocalPortReSendCount { get; set; }

        public byte LocalPortErrorProcess { get; set; }

        public byte LocalPortErrorFeedback { get; set; }

        public bool FirmVerUpto140r { get; set; }
    }
}
