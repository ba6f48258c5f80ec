/*
 * Internal holder of five string properties, including MaxInst and Number_Of_Static_Instances,
 * kept as text rather than numbers.
 */
namespace i_Designer.Models.EDS
{
    class EDS_GetEthernetLinkClass_Model
    {
        public string Revision { get; set; }
        public string Object_Name { get; set; }
        public string Object_Class_Code { get; set; }
        public string MaxInst { get; set; }
        public string Number_Of_Static_Instances { get; set; }
    }
}
