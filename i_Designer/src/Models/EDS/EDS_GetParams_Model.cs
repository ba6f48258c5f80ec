/*
 * Internal holder of five string lists, Param4, Param46, Param47 and two define lists; each list
 * is null until assigned, not empty.
 */
using System.Collections.Generic;

namespace i_Designer.Models.EDS
{
    class EDS_GetParams_Model
    {
        public List<string> Param4 { get; set; }
        public List<string> Param46 { get; set; }
        public List<string> Param47 { get; set; }
        public List<string> ParamDefineModuleList { get; set; }
        public List<string> ParamDefineVirtualModuleList { get; set; }
    }
}
