/*
 * Name formats in fixed order, so ordinals run 0 to 7 and ComputerNameMax equals 8, the count of
 * members before it; internal, so only this assembly sees it.
 */
namespace i_Designer.Service.ModuleSettingService.ViewModels.General
{
    /// <summary>
    /// 電腦名稱格式|ENUM
    /// </summary>
    internal enum _COMPUTER_NAME_FORMAT
    {
        ComputerNameNetBIOS,
        ComputerNameDnsHostname,
        ComputerNameDnsDomain,
        ComputerNameDnsFullyQualified,
        ComputerNamePhysicalNetBIOS,
        ComputerNamePhysicalDnsHostname,
        ComputerNamePhysicalDnsDomain,
        ComputerNamePhysicalDnsFullyQualified,
        ComputerNameMax
    }
}
