using System.Collections.Generic;

namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// Temperature module; the lists hold one entry per channel, while wiring mode and unit apply
    /// to the whole module.
    /// </summary>
    public class RT_Model : IModule_Model
    {
        public List<byte?> ResistanceModeList { get; set; }

        /// <summary>
        /// M series: one resistance mode word for the whole module.
        /// </summary>
        public short? ResistanceMode { get; set; }

        public List<byte?> SensorType { get; set; }

        public List<short?> Offset { get; set; }

        public byte? WiringMode { get; set; }

        public byte? TemperatureUnit { get; set; }
    }
}
