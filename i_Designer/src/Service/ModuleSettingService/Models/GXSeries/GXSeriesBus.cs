/*
 * A GX-series bus holds a typed list of children, each adding a PL_Model slot that Clone shares
 * with the copy.
 */
using Fentavex.idesigner.Models.Modules;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.GXSeries {

    public class GXSeriesBus : IBus {

        public List<GXSeriesBusChild> GXSeriesBusChildList {
            get;
            set;
        }
    }

    public class GXSeriesBusChild : IBusChild {
        public PL_Model CurrentPLModel {
            get;
            set;
        }
    }
}
