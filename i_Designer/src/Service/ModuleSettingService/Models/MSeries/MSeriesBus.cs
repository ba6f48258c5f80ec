/*
 * The M-series bus holds a typed list of children, and each child adds gateway, master, relay and
 * simple-slave model slots beside the inherited ones.
 */
using Fentavex.idesigner.Models.Modules;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.MSeries {

    public class MSeriesBus : IBus {

        public List<MSeriesBusChild> MSeriesBusChildList {
            get;
            set;
        }
    }

    /// <summary>
    /// Clone is inherited unchanged, so these four extra model references are shared between a
    /// child and its copy.
    /// </summary>
    public class MSeriesBusChild : IBusChild {

        public Gateway_Model    CurrentGatewayModel {
            get;
            set;
        }

        public Master_Model     CurrentMasterModel {
            get;
            set;
        }

        public Relay_Model      CurrentRelayModel {
            get;
            set;
        }

        public SimpleSlave_Model CurrentSimpleSlaveModel {
            get;
            set;
        }
    }
}
