/*
 * One slave module entry: index and slave ID as bytes, group and type as ushort, serial number and
 * address as uint.
 */
namespace Fentavex.idesigner.Models
{
    public class SlaveModuleInfo_Model
    {
        public byte Index { get; set; }

        public byte SlaveID { get; set; }

        public ushort Group { get; set; }

        public ushort Type { get; set; }

        public uint SerialNumber { get; set; }

        public uint Address { get; set; }
    }
}
