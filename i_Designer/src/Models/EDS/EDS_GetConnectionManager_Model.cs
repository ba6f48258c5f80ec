/*
 * Internal data holder with object name and class code strings plus three string lists,
 * Connection1 to Connection3, all null until set.
 */
using System.Collections.Generic;

namespace i_Designer.Models.EDS
{
    class EDS_GetConnectionManager_Model
    {
        public string Object_Name { get; set; }
        public string Object_Class_Code { get; set; }
        public List<string> Connection1 { get; set; }
        public List<string> Connection2 { get; set; }
        public List<string> Connection3 { get; set; }
    }
}
