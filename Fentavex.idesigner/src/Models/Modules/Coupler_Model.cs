/*
 * Coupler settings on top of IModule_Model: system stay time and recovery state, Ethernet identity
 * held as strings, and EtherCAT addressing and identity numbers.
 */
using i_Designer.ENUMS;
using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    public class Coupler_Model : IModule_Model
    {
        //System-based settings
        public int? SystemStayTime { get; set; }

        public FeatureState RecoverEnable { get; set; }

        public byte? EDSMode { get; set; }

        public byte? NetID { get; set; }

        //Ethernet
        public string DeviceName { get; set; }

        public string EthernetIP { get; set; }

        public string EthernetGateway { get; set; }

        public string EthernetMask { get; set; }

        public string EthernetMAC { get; set; }

        public string AsciiInfo { get; set; }

        public bool IsDeviceNameSuccess { get; set; }

        /// <summary>
        /// A list of ushort stay times sits beside the single int SystemStayTime; they are separate
        /// properties with no link kept between them here.
        /// </summary>
        public List<ushort?> SystemStayTimeList { get; set; }

        //EtherCAT (Nemo series)
        public ushort? EtherCATAddress { get; set; }

        public ushort? AliasAddress { get; set; }

        public int? VendorID { get; set; }

        public int? ProductCode { get; set; }

        public int? Revision { get; set; }
    }
}
