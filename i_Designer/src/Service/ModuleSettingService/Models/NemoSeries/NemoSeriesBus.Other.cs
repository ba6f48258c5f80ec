/*
 * Nemo series bus with its child list. Each child carries the coupler model it currently holds.
 */
using System.Collections.Generic;
using Fentavex.idesigner.Models.Modules;

namespace i_Designer.Service.ModuleSettingService.Models.NemoSeries
{
    public class NemoSeriesBus : IBus
    {
        public List<NemoSeriesBusChild> NemoSeriesBusChildList { get; set; }
    }

    public class NemoSeriesBusChild : IBusChild
    {
        public Coupler_Model CurrentNemoModel { get; set; }
    }

}
