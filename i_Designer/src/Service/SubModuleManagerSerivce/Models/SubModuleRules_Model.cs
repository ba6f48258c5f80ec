namespace i_Designer.Service.SubModuleManagerSerivce.Models
{
    /// <summary>
    /// Rule of one sub-module kind: type and function code, its name, and the allowed size range.
    /// </summary>
    public class SubModuleRules_Model
    {
        public ushort Type { get; set; }

        public byte FunctionCode { get; set; }

        public string SubModuleName { get; set; }

        public int ByteCount { get; set; }

        public int SizeRangeMin { get; set; }

        public int SizeRangeMax { get; set; }

        public int Size { get; set; }
    }
}
