/*
 * Define the common shape of a bus and of the modules placed on it. IBus carries bus identity,
 * description, activation plan and tag info. IBusChild carries one module's identity, parent link,
 * firmware version, current and voltage figures, feature-support result and one slot per module
 * model kind. Each series derives its own bus and child from these, and Clone gives a child whose
 * current list can change without touching the original.
 */
using Fentavex.idesigner.Models.Modules;
using i_Designer.Service.ModuleFeatureManagerService.Models;
using i_Designer.Service.TagInfoService.Models;
using System.Collections.Generic;
namespace i_Designer.Service.ModuleSettingService.Models {
    /// <summary>
    /// Has no child list of its own; each series subclass adds a typed list of its children.
    /// </summary>
    public class IBus {

        public string BusGUID {
            get;
            set;
        }

        public string BusName {
            get;
            set;
        }

        public string BusDescription {
            get;
            set;
        }

        public string BusActivationPlan {
            get;
            set;
        }

        public List<TagInfo_Model> TagInfo {
            get;
            set;
        }
    }

    /// <summary>
    /// Abstract, so only series children are ever created; the many Current*Model slots let one
    /// child type describe any kind of module.
    /// </summary>
    public abstract partial class IBusChild {

        public string ID {
            get;
            set;
        }

        public string ParentID {
            get;
            set;
        }

        public string Name {
            get;
            set;
        }

        public string ModbusID {
            get;
            set;
        }

        /// <summary>
        /// Fw Version (Current)
        /// </summary>
        public string CurrentFirmVer {
            get;
            set;
        }

        /// <summary>
        /// 消耗電流，[0]系統電流 [1]現場電流
        /// ※面向:輸出
        /// </summary>
        public List<int> OutputCurrentList {
            get;
            set;
        }

        public decimal OutputSystemCurrent {
            get;
            set;
        }

        public decimal OutputFieldCurrent {
            get;
            set;
        }

        public decimal SystemCurrent {
            get;
            set;
        }

        public decimal FieldCurrent {
            get;
            set;
        }

        public int Voltage {
            get;
            set;
        }

        /// <summary>
        /// 特徵模塊支援結果 (效能測試Tab)
        /// ※面向:輸出
        /// </summary>
        public FeatureSupportResult_Model featureSupportResult_Model {
            get;
            set;
        }

        public Coupler_Model CurrentCouplerModel {
            get;
            set;
        }

        public Digital_Model CurrentDigitalModel {
            get;
            set;
        }

        public Analog_Model CurrentAnalogModel {
            get;
            set;
        }

        public ModbusRTU_Model CurrentModbusRTUModel {
            get;
            set;
        }

        public RT_Model CurrentRTModel {
            get;
            set;
        }

        public HC_Model CurrentHCModel {
            get;
            set;
        }

        public SubModule_Model CurrentSubModuleModel {
            get;
            set;
        }

        /// <summary>
        /// Virtual so a series child can extend the copy for members it adds.
        /// </summary>
        public virtual IBusChild Clone() {
            // MemberwiseClone copies fields shallowly: strings and numbers become independent, but
            // every model reference and featureSupportResult_Model still points at the original's
            // objects.
            IBusChild Result = this.MemberwiseClone() as IBusChild;
            // 確保清單是真正的新物件，避免共用
            if(this.OutputCurrentList != null) {
                Result.OutputCurrentList = new List<int>(this.OutputCurrentList);
            } else {
                // A null source list becomes an empty one, so a clone never has a null
                // OutputCurrentList.
                Result.OutputCurrentList = new List<int>();
            }
            return Result;
        }
    }
}
