/*
 * Internal holder of one rule row: DataSzie and DataCount are ints, while ModuleName, ParamSN,
 * ParamName and InputOutput are strings.
 */
namespace i_Designer.Models.Rules
{
    class EDSRules_Model
    {
        public string ModuleName { get; set; }
        public string ParamSN { get; set; }
        public string ParamName { get; set; }
        public int DataSzie { get; set; }
        public int DataCount { get; set; }
        public string InputOutput { get; set; }
    }
}
