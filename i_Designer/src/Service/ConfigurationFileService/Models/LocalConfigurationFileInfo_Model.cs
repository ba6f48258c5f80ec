/*
 * Pairs a product name with a version text; the version select dialog lists only Version.
 */
namespace i_Designer.Service.ConfigurationFileService.Models
{
    /// <summary>
    /// One entry of xml\localconfigurationfile\NewestConfigurationFileInfo.json.
    /// </summary>
    public class LocalConfigurationFileInfo_Model
    {
        public string ProductName { get; set; }

        public string Version { get; set; }
    }
}
