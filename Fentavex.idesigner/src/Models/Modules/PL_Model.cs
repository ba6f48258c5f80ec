using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// Pulse output module; PulseMode and BrakeTime are null when not read, the CH1/CH2 settings
    /// are non-nullable, so unset values read as 0.
    /// </summary>
    public class PL_Model : IModule_Model
    {
        public byte? PulseMode { get; set; }

        public int? BrakeTime { get; set; }

        /// <summary>
        /// Unsigned 32-bit speeds and scalings; none can be negative.
        /// </summary>
        public uint CH1StartupSpeed { get; set; }

        public uint CH2StartupSpeed { get; set; }

        public byte CH1HomingMode { get; set; }

        public byte CH2HomingMode { get; set; }

        public uint CH1HomingSpeed { get; set; }

        public uint CH2HomingSpeed { get; set; }

        public uint CH1HomingApprochSpeed { get; set; }

        public uint CH2HomingApprochSpeed { get; set; }

        public byte CH1InputLogic { get; set; }

        public byte CH2InputLogic { get; set; }

        public uint CH1Scaling { get; set; }

        public uint CH2Scaling { get; set; }

        /// <summary>
        /// One entry per channel; the list position is the channel number.
        /// </summary>
        public List<PL_ChannelSetting_Model> ChannelSetting { get; set; }
    }
}
