/*
 * M series bus with its child list. Each child can refer to the gateway, master, relay and simple
 * slave models it currently holds, as four separate properties that stay null until set.
 */
using Fentavex.idesigner.Models.Modules;
using System.Collections.Generic;
using static i_Designer.ENUMS.Module.SubAndMainModule_ENUM;

namespace i_Designer.Service.ModuleSettingService.Models.MSeries
{
    public class MSeriesBus : IBus
    {
        public List<MSeriesBusChild> MSeriesBusChildList { get; set; }
    }

    public class MSeriesBusChild : IBusChild
    {
        public Gateway_Model CurrentGatewayModel { get; set; }
        public Master_Model CurrentMasterModel { get; set; }
        public Relay_Model CurrentRelayModel { get; set; }
        public SimpleSlave_Model CurrentSimpleSlaveModel { get; set; }
    }

}
