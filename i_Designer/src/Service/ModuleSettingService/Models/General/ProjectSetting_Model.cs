/*
 * Hold one project's name, save path and the child lists of its C, GX and Nemo series buses. A
 * project counts as saved once SavePath holds any text other than whitespace. The constructor
 * names a new project "untitled" and leaves the three lists null until they are assigned.
 */
using i_Designer.Service.ModuleSettingService.Models.CSeries;
using i_Designer.Service.ModuleSettingService.Models.GXSeries;
using i_Designer.Service.ModuleSettingService.Models.NemoSeries;
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.General {

    public class ProjectSetting_Model {

        /// <summary>
        /// 專案名稱
        /// </summary>
        public string ProjectName {
            get;
            set;
        }

        /// <summary>
        /// 模組設計檔路徑
        /// </summary>
        public string SavePath {
            get;
            set;
        }

        /// <summary>
        /// 專案已儲存旗標
        /// </summary>
        public bool IsSaved => !string.IsNullOrWhiteSpace(SavePath);

        /// <summary>
        /// Left null by the constructor, so readers must check this and the next two lists before
        /// enumerating them.
        /// </summary>
        public List<CSeriesBusChild> CSeriesBus {
            get;
            set;
        }

        public List<GXSeriesBusChild> GXSeriesBus {
            get;
            set;
        }

        public List<NemoSeriesBusChild> NemoSeriesBus {
            get;
            set;
        }
       

        /// <summary>
        /// 建構子
        /// </summary>
        public ProjectSetting_Model() {
            // 預設專案名稱變數
            ProjectName = "untitled";
        }
    }
}
