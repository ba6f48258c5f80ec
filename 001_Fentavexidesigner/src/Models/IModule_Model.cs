using System.Collections.Generic;

namespace Fentavex.idesigner.Models
{
    /// <summary>
    /// Shared base for module settings; nullable bytes let a setting stay unset (null) when it was
    /// not read from the device.
    /// </summary>
    public class IModule_Model
    {
        //Byte-related settings
        public byte? DataMode_16bits { get; set; }

        public byte? DataMode_32bits { get; set; }

        public byte? FilterLevel { get; set; }

        /// <summary>
        /// One entry per slave channel; a null entry means that channel's enable state is unknown.
        /// </summary>
        public List<byte?> SlaveChannelEnable { get; set; }

        //Basic module information
        public string SlotID { get; set; }

        public string ModuleName { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }
    }
}
