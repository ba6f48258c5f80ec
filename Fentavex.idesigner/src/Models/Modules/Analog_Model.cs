/*
 * Analog module settings on top of IModule_Model: two module-wide nullable bytes, and per-channel
 * lists of voltage mode, offset and upper and lower limits.
 */
using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    public class Analog_Model : IModule_Model
    {
        //Analog Related Settings

        public byte? AnalogCurrentMode { get; set; }

        public byte? AI_InhibitFrequency { get; set; }

        public List<byte?> AnalogVoltageMode { get; set; }

        public List<short?> Offset { get; set; }

        //Channel-based
        public List<short?> UpperLimit { get; set; }

        public List<short?> LowerLimit { get; set; }
    }
}
