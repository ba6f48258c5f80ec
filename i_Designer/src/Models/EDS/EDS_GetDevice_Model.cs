/*
 * Internal data holder of nine string properties, from VendCode to Catalog; every value, even the
 * code fields, is plain text, and nothing here validates or parses it.
 */
namespace i_Designer.Models.EDS
{
    class EDS_GetDevice_Model
    {
        public string VendCode { get; set; }
        public string VendName { get; set; }
        public string ProdType { get; set; }
        public string ProdTypeStr { get; set; }
        public string ProdCode { get; set; }
        public string MajRev { get; set; }
        public string MinRev { get; set; }
        public string ProdName { get; set; }
        public string Catalog { get; set; }
    }
}
