namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// M series simple slave: one serial port; parity, data bits and stop bits are text.
    /// </summary>
    public class SimpleSlave_Model : IModule_Model
    {
        public byte BaudRate { get; set; }

        public byte CommunicationMode { get; set; }

        public string Parity { get; set; }

        public string DataBits { get; set; }

        public string StopBits { get; set; }
    }
}
