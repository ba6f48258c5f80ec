/*
 * Plain data holders that fill grids and panels: a grid row keyed by an enum index with group,
 * item and value text, a channel with its current, a module picture with its size, a power
 * summary, and a print-log entry. None of them holds logic. Every figure in the power and current
 * models is stored as display text, so any arithmetic has to happen before values are put in.
 */
using System;
namespace i_Designer.Service.ModuleSettingService.Models.General {

    /// <summary>
    /// To Module Grid View
    /// </summary>
    /// <typeparam name="TIndex">GridView Index Enum</typeparam>
    internal class ModuleGridView_Model<TIndex> where TIndex : Enum {

        /// <summary>
        /// Grid View Index
        /// </summary>
        public TIndex Index {
            get;
            set;
        }

        /// <summary>
        /// Grid View Group
        /// </summary>
        public string Group {
            get;
            set;
        }

        /// <summary>
        /// Grid View Item
        /// </summary>
        public string Item {
            get;
            set;
        }

        /// <summary>
        /// Grid View Value
        /// </summary>
        public string Value {
            get;
            set;
        }

        /// <summary>
        /// 有關於Digital的Channel Index
        /// ex: D6中的6
        /// </summary>
        public int ChannelIndex {
            // Starts at -1, a value that no channel index counted from zero can take, so a row
            // that was never given a channel stays distinct from channel 0.
            get;
            set;
        } = -1;
    }

    /// <summary>
    /// Both fields are text, so a current is stored already formatted and must be parsed before any
    /// sum.
    /// </summary>
    public class ChannelCurrent_Model {

        /// <summary>
        /// 通道名稱
        /// </summary>
        public string Channel {
            get;
            set;
        }

        /// <summary>
        /// 模組當前電流
        /// </summary>
        public string Current {
            get;
            set;
        }
    }

    /// <summary>
    /// ModulePic holds raw image bytes; Width and Height are stored separately and nothing here
    /// reads them from those bytes.
    /// </summary>
    public class ModulePictureInfo_Model {

        public string ID {
            get;
            set;
        }

        public string ModuleName {
            get;
            set;
        }

        public byte[] ModulePic {
            get;
            set;
        }

        public int Width {
            get;
            set;
        }

        public int Height {
            get;
            set;
        }
    }

    /// <summary>
    /// Every figure is a string, including counts and remaining currents, so callers format numbers
    /// before assigning them.
    /// </summary>
    public partial class PowerInfo_Model {

        /// <summary>
        /// 電源模組數量
        /// </summary>
        public string PowerModuleCount {
            get;
            set;
        }

        /// <summary>
        /// 剩餘控制電流
        /// </summary>
        public string RemainingSystemCurrent {
            get;
            set;
        }

        /// <summary>
        /// 剩餘現場電流
        /// </summary>
        public string RemainingFieldCurrent {
            get;
            set;
        }

        public string ModuleCount {
            get;
            set;
        }

        public string SystemCurrent {
            get;
            set;
        }

        public string FieldCurrent {
            get;
            set;
        }

        public string Voltage {
            get;
            set;
        }

        public string Power {
            get;
            set;
        }
    }

    /// <summary>
    /// LogTime is kept as text rather than as a date type, while LogLevel uses the
    /// PrintLog.LogLevel enum.
    /// </summary>
    public class PrintLog_Model {

        public int OID {
            get;
            set;
        }

        public string LogTime {
            get;
            set;
        }

        public ENUMS.PrintLog.LogLevel LogLevel {
            get;
            set;
        }

        public string Content {
            get;
            set;
        }
    }
}
