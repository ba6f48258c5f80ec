/*
 * A C-series bus holds a typed list of children that add nothing to the base child.
 */
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.CSeries {

    public class CSeriesBus : IBus {

        public List<CSeriesBusChild> CSeriesBusChildList {
            get;
            set;
        }
    }

    public class CSeriesBusChild : IBusChild {

    }
}
