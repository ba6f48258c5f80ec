/*
 * Product identity record: series, type, test year and week, version strings and names;
 * SerialNumber here is a ushort, unlike the string serial numbers in the module models.
 */
namespace Fentavex.idesigner.Models
{
    public class ProductInfo_Model
    {
        public string Series { get; set; }

        public ushort Type { get; set; }

        public byte YearOfTest { get; set; }

        public byte WeekOfTest { get; set; }

        public ushort SerialNumber { get; set; }

        //version
        public string BootVersion { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string CompanyName { get; set; }

        public string ModuleName { get; set; }
    }
}
