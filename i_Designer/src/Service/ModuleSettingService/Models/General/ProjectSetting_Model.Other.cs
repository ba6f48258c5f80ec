/*
 * Project settings: a name, a save location and the child lists of the C, GX and Nemo series
 * buses. A new instance is named "untitled", and its lists stay null until assigned. IsSaved
 * becomes true once SavePath holds non-blank text.
 */
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.General
{
    public class ProjectSetting_Model
    {
        public string ProjectName { get; set; }
        public string SavePath { get; set; }
        public bool IsSaved => !string.IsNullOrWhiteSpace(SavePath);
        public List<CSeriesBusChild> CSeriesBus { get; set; }
        public List<GXSeriesBusChild> GXSeriesBus { get; set; }
        public List<NemoSeriesBusChild> NemoSeriesBus { get; set; }

        public ProjectSetting_Model()
        {
            ProjectName = "untitled";
        }
    }
}
