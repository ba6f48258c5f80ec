/*
 * GX series bus with its child list. Each child carries the PL_Model it currently holds.
 */
using Fentavex.idesigner.Models.Modules;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.GXSeries
{
    public class GXSeriesBus : IBus
    {
        public List<GXSeriesBusChild> GXSeriesBusChildList { get; set; }
    }

    public class GXSeriesBusChild : IBusChild
    {
        public PL_Model CurrentPLModel { get; set; }
    }

}
