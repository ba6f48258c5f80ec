/*
 * Internal holder of seven string properties; the date and time parts are separate text fields,
 * not combined into DateTime values.
 */
namespace i_Designer.Models.EDS
{
    class EDS_GetFile_Model
    {
        public string DescText { get; set; }
        public string CreateDate { get; set; }
        public string CreateTime { get; set; }
        public string ModDate { get; set; }
        public string ModTime { get; set; }
        public string Revision { get; set; }
        public string HomeURL { get; set; }
    }
}
