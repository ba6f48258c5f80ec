/*
 * Holds the translatable toolbar captions, one settable string per entry, each null until
 * assigned; the class is internal and implements ILanguageSwitch_Model.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    internal class LocalToolbar_Model : ILanguageSwitch_Model
    {
        public string MainPage { get; set; }
        public string Setting { get; set; }
        public string Help { get; set; }
        public string About { get; set; }
        public string Key { get; set; }
        public string ChangeLang { get; set; }
        public string Status { get; set; }
        public string OnlineModeSettings { get; set; }
        public string OfflineProject { get; set; }
        public string FileManager { get; set; }
        public string ProjectManager { get; set; }
        public string Series { get; set; }
        /// <summary>
        /// SelectSeriesHint is a separate entry from Series, so the hint text and the caption are
        /// set independently.
        /// </summary>
        public string SelectSeriesHint { get; set; }


    }
}
