/*
 * Picture record for a module: identifier, module name, raw image bytes, width and height.
 */
namespace i_Designer.Service.ModuleSettingService.Models.General
{
    public class ModulePictureInfo_Model
    {
        public string ID { get; set; }
        public string ModuleName { get; set; }
        public byte[] ModulePic { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
