/*
 * Defines the column and button captions for the M series tag information panel: title, station,
 * module name, sequence, function code, decimal and hexadecimal columns, data length, data type
 * and the save-to-Excel action.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.MSeries
{
    internal class MSeriesOnlineNavbarTagInfo_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// 標題
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 站號ID
        /// </summary>
        public string ModbusStation { get; set; }
        /// <summary>
        /// 模組名稱
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 序
        /// </summary>
        public string Sequence { get; set; }
        /// <summary>
        /// 功能碼
        /// </summary>
        public string FunctionCode { get; set; }
        /// <summary>
        /// DEC and HEX are header texts without summaries, declared as a pair for the decimal and
        /// hexadecimal columns.
        /// </summary>
        public string DEC { get; set; }
        public string HEX {get;set;}
        /// <summary>
        /// 長度
        /// </summary>
        public string DataLength { get; set; }
        /// <summary>
        /// 資料型態
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 儲存成 Excel 格式
        /// </summary>
        public string SaveToExcel { get; set; }
    }
}
