/*
 * Internal data holder with three string properties and the TSpec1 string list, with no parsing or
 * defaults.
 */
using System.Collections.Generic;

namespace i_Designer.Models.EDS
{
    class EDS_GetCapacity_Model
    {
        public string MaxMsgConnections { get; set; }
        public string MaxIOConnections { get; set; }
        public string MaxConsumersPerMcast { get; set; }
        public List<string> TSpec1 { get; set; }
    }
}
