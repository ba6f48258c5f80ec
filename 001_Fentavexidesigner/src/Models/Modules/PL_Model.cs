namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// Pulse output module; all settings are non-nullable, so unset values read as 0.
    /// </summary>
    public class PL_Model : IModule_Model
    {
        public byte PulseMode { get; set; }

        /// <summary>
        /// Unsigned 32-bit times, speeds and scalings; none can be negative.
        /// </summary>
        public uint BrakeTime { get; set; }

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
    }
}
