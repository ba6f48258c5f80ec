/*
 * Holds two unsigned 32-bit words of status bits and error flags.
 */
namespace Fentavex.idesigner.Models
{
    public class SystemStatus_Model
    {
        //Actually Bit-based
        public uint StatusBits { get; set; }

        public uint ErrorFlags { get; set; }
    }
}
