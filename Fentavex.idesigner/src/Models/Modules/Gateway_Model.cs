using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// M series gateway: Ethernet settings and four RS485 channels; each RS485 list holds one entry
    /// per channel.
    /// </summary>
    public class Gateway_Model : IModule_Model
    {
        //Ethernet
        public string EthernetIP { get; set; }

        public string EthernetMask { get; set; }

        public string EthernetGateway { get; set; }

        public string EthernetMAC { get; set; }

        //RS485 channels
        public List<ushort?> RS485Mode { get; set; }

        public List<ushort?> RS485Timeout { get; set; }

        public List<ushort?> RS485BaudRate { get; set; }

        public List<byte?> RS485CommunicationMode { get; set; }

        public List<ushort?> RS485Parity { get; set; }

        public List<ushort?> RS485DataBits { get; set; }

        public List<ushort?> RS485StopBits { get; set; }

        //Mapping of each channel to a Modbus TCP address range
        public List<string> RS485IP { get; set; }

        public List<byte?> RS485MappingStartID { get; set; }

        public List<byte?> RS485MappingEndID { get; set; }
    }
}
