/*
 * Nemo series digital module settings on top of IModule_Model: a list of time lock strings plus
 * Ethernet identity as text.
 */
using System.Collections.Generic;

namespace Fentavex.idesigner.Models.NemoSeries
{
    public class NemoSeriesDigital_Model : IModule_Model
    {
        public List<string> TimeLock { get; set; }

        //Ethernet
        public string DeviceName { get; set; }

        public string EthernetIP { get; set; }

        public string EthernetGateway { get; set; }

        public string EthernetMask { get; set; }

        public string EthernetMAC { get; set; }
    }
}
