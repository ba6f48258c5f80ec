/*
 * Plain property bags for firmware update data with no logic of their own, so any parsing,
 * comparing or checking of these values is left to their callers. One class holds a module name
 * with four newest-version strings, one splits a version into seven text parts, and one holds a
 * row of online update state.
 */
namespace i_Designer.Service.FirmwareUpdateService.Models
{
    public class LocalFirmwareUpdate_Model
    {
        public string ModuleName { get; set; }
        public string ST_NewestFirmVer { get; set; }
        public string GD_NewestFirmVer { get; set; }
        public string SPI_NewestFirmVer { get; set; }
        public string Four_NewestFirmVer { get; set; }

    }

    public class FirmwareVersionInfo_Model
    {
        public string Creator { get; set; }
        public string Series { get; set; }
        public string Module { get; set; }
        /// <summary>
        /// Major, Minor and Build are strings, so ordering them as text puts "10" before "9"; parse
        /// them to numbers before comparing.
        /// </summary>
        public string Major { get; set; }
        public string Minor { get; set; }
        public string Build { get; set; }
        public string Period { get; set; }
    }
    /// <summary>
    /// This class has no access modifier, so it defaults to internal and is seen only inside this
    /// assembly, unlike the two public classes above. Its int member starts at 0 and its bool
    /// members start at false until set.
    /// </summary>
    class OnlineFirmwareUpdate_Model
    {
        public int onlineUpdateIndex { get; set; }
        public string onlineUpdateID { get; set; }
        public string onlineUpdateModuleName { get; set; }
        public string onlineUpdateCurrentFirmwareVer { get; set; }
        public string onlineUpdateNewestFirmwareVer { get; set; }
        public string onlineUpdateImportantFirmwareVer { get; set; }
        public bool onlineUpdateModuleUpdateCompleted { get; set; }
        public string onlineUpdateNewestFirmwareUrl { get; set; }
        public bool onlineUpdateSelected { get; set; }
        public bool onlineUpdateNeedFactoryReset { get; set; }

    }
}
