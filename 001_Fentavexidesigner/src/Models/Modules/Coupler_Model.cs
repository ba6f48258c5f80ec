using i_Designer.ENUMS;

namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// Bus coupler; FeatureState is not nullable, so RecoverEnable always holds a value, unlike the
    /// nullable settings.
    /// </summary>
    public class Coupler_Model : IModule_Model
    {
        //System-based settings
        public int? SystemStayTime { get; set; }

        public FeatureState RecoverEnable { get; set; }

        public byte? EDSMode { get; set; }

        //Ethernet
        public string DeviceName { get; set; }

        public string EthernetIP { get; set; }

        public string EthernetGateway { get; set; }

        public string EthernetMask { get; set; }

        public string EthernetMAC { get; set; }
    }
}
