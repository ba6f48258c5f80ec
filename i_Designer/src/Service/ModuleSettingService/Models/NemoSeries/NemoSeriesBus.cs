/*
 * A Nemo-series bus holds a typed list of children, and each child adds a coupler-typed slot,
 * CurrentNemoModel, beside the inherited CurrentCouplerModel.
 */
using Fentavex.idesigner.Models.Modules;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.NemoSeries {

    public class NemoSeriesBus : IBus {

        public List<NemoSeriesBusChild> NemoSeriesBusChildList {
            get;
            set;
        }
    }

    public class NemoSeriesBusChild : IBusChild {

        public Coupler_Model CurrentNemoModel {
            get;
            set;
        }
    }
}
