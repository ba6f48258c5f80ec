/*
 * One printed log entry: OID, time as text, level and content.
 */
using i_Designer.ENUMS.PrintLog;

namespace i_Designer.Service.ModuleSettingService.Models.General
{
    public class PrintLog_Model
    {
        public int OID { get; set; }
        public string LogTime { get; set; }
        public LogLevel LogLevel { get; set; }
        public string Content { get; set; }
    }
}
