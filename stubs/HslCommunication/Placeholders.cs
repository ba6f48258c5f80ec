// Stand-in for HslCommunication written for this project from its calls: namespaces the project only names in `using` lines.
namespace HslCommunication.Core { internal static class HslCoreMarker { } }
namespace HslCommunication.Core.Net { internal static class HslCoreNetMarker { } }
namespace HslCommunication.Core.Device { internal static class HslCoreDeviceMarker { } }
namespace HslCommunication.Profinet.Omron { internal static class HslOmronMarker { } }
namespace HslCommunication.Profinet.Siemens { internal static class HslSiemensMarker { } }
namespace HslCommunication.Profinet.Beckhoff { internal static class HslBeckhoffMarker { } }
namespace HslCommunication.Profinet.Panasonic { internal static class HslPanasonicMarker { } }
namespace HslCommunication.Profinet.AllenBradley { internal static class HslAllenBradleyMarker { } }
