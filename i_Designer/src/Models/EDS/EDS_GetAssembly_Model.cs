/*
 * Internal data holder with three string properties and the string lists Assem100 and Assem150;
 * both lists stay null until assigned.
 */
using System.Collections.Generic;

namespace i_Designer.Models.EDS
{
    class EDS_GetAssembly_Model
    {
        public string Object_Name { get; set; }
        public string Object_Class_Code { get; set; }
        public string Number_Of_Static_Instances { get; set; }
        public List<string> Assem100 { get; set; }
        public List<string> Assem150 { get; set; }
    }
}
