/*
 * Settings for the HC module type: a list of per-channel settings, DI and DO configuration, and DO
 * compare entries held as a list of lists. IModule_Model.Clone copies only the outer lists, so the
 * channel setting objects, the DO mode entries and the inner compare lists stay shared with the
 * source.
 */
using i_Designer.ENUMS;

using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    public class HC_Model : IModule_Model
    {
        //Individual Channel Setting
        public List<HC_ChannelSetting_Model> ChannelSetting { get; set; }

        //Indiviudal Digital Input A Setting
        public int DIIndex { get; set; } = 0;

        public byte? InputSignType { get; set; }

        public byte? DIFunc { get; set; } //Actually enum

        public List<byte?> DIFuncList { get; set; }

        //Indiviudal Digital Output A Setting
        public int DOIndex { get; set; } = 0;

        /// <summary>
        /// DOMode and DOCompare are separate lists; nothing here ties their lengths to each other
        /// or to DOIndex, which starts at 0 like DIIndex.
        /// </summary>
        public List<HC_DOMode_Model> DOMode { get; set; }

        public List<List<HC_DOCompare_Model>> DOCompare { get; set; }
    }

    public class HC_ChannelSetting_Model
    {
        //Channel A Settings for Both CH1 and CH2
        public byte? CountMode { get; set; }

        public int? DefaultCount { get; set; }

        public byte? EncoderMul { get; set; }

        public ushort? EncoderResolution { get; set; }

        public byte? EncoderFilterLevel { get; set; }

        /// <summary>
        /// Each channel setting refers to its own HC_MeasureProty_Model object, which Clone does
        /// not copy.
        /// </summary>
        public HC_MeasureProty_Model MeasureProty { get; set; }

        public byte? DICaptureMode { get; set; }
    }

    public class HC_MeasureProty_Model
    {
        public byte? Measurement1Type { get; set; }

        public byte? Measurement2Type { get; set; }

        public byte? SpeedMeasureUpdateInterval { get; set; }

        public ushort? Radius { get; set; }

        public byte? Velocity { get; set; }

        /// <summary>
        /// SinglePulseDistance is the only floating-point setting; the two precision bytes below
        /// are stored as separate values.
        /// </summary>
        public float? SinglePulseDistance { get; set; }

        //Floating Point Precision

        public byte? Measure1FloatingPointPrecision { get; set; }

        public byte? Measure2FloatingPointPrecision { get; set; }
    }

    public class HC_DOMode_Model
    {
        public byte? ControlMode { get; set; } //Actually Bit-based

        public byte? DOIntSrc { get; set; }

        public byte? DOIntStatus { get; set; }
    }

    public class HC_DOCompare_Model
    {
        public int? CompareValue { get; set; }

        public byte? CompareCondition { get; set; }

        public byte? OutputState { get; set; }

        public ushort? HoldingTime { get; set; }
    }
}
