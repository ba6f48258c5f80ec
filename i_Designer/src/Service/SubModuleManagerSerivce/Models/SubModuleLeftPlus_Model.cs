namespace i_Designer.Service.SubModuleManagerSerivce.Models
{
    /// <summary>
    /// One entry of the sub-module manager's lists: OrderID is the group or ModbusID, ProductID the sub-module name.
    /// </summary>
    public class SubModuleLeftPlus_Model
    {
        public string GUID { get; set; }

        public string OrderID { get; set; }

        public string ProductID { get; set; }

        public byte? Port { get; set; }

        public byte? Mode { get; set; }
    }
}
