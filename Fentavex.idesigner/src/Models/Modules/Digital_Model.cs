/*
 * Digital module settings: module-wide DO over-current and DI filter settings, per-channel lists
 * for DI filter stay time and DO stay mode and time, and a separate filter enable and time pair.
 */
using System.Collections.Generic;

using i_Designer.ENUMS;

namespace Fentavex.idesigner.Models.Modules
{
    public class Digital_Model : IModule_Model
    {
        //Digtal(DO) -related settings

        public byte? DO_OCPTime { get; set; }

        public FeatureState DO_OCPEnable { get; set; }

        //Digital(DI) -related settings

        public byte? DI_FilterStayTimeMode { get; set; }

        //Channel-based settings
        public List<byte?> DI_FilterStayTime { get; set; }

        public List<byte?> DO_StayMode { get; set; }

        public List<ushort?> DO_StayTime { get; set; }

        //Input filter (M series)
        public FeatureState FilterEnable { get; set; }

        public ushort? FilterTime { get; set; }
    }
}
