/*
 * One Nemo series poll: two header status bytes and digital bit data kept as strings.
 */
using System.Collections.Generic;

namespace Fentavex.idesigner.Models.NemoSeries
{
    public class NemoSeriesPollingInfo_Model
    {
        //Header Information
        public byte ProgramSectorStatus { get; set; }

        public byte FSMStatus { get; set; }

        public List<string> DigitalBitData { get; set; }
    }
}
