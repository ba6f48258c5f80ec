/*
 * Declares the program's user-scoped settings, one property per stored value, each reading and
 * writing the base indexer under its own name. The attribute text gives the default, which the
 * settings provider converts to the property type on first read. All access goes through the
 * single synchronized Default instance. The constructor hooks SettingsSaving so that every loaded
 * value, default or not, is written out on Save.
 */
namespace i_Designer.Properties {
    /// <summary>
    /// User-scoped settings of i-Designer, kept per user and written by Save(). SoftwareLang starts
    /// empty, so the first start follows the installed culture (see Program.Main).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once when the type is first used; Synchronized wraps it so that each read and
        /// write through the indexer is locked, whichever thread makes it.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Returns that one shared instance, so a change made through it is seen by every caller
        /// and stays in memory until Save persists it.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public Settings() {
            // Mono writes a value that was never assigned as empty, so Save() would lose the defaults.
            this.SettingsSaving += (sender, e) => {
                // Runs before each save. Reading PropertyValue loads the default if the entry was
                // never touched, and writing it back marks the entry dirty, so the provider
                // receives a concrete value for every setting.
                foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SoftwareLang {
            // The indexer returns object; the cast to string holds because the property type is
            // string, and a fresh profile yields the empty default text.
            get { return ((string)(this["SoftwareLang"])); }
            set { this["SoftwareLang"] = value; }
        }
        
        /// <summary>
        /// Starts as empty text, like SoftwareLang, until a value is assigned and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Series {
            get { return ((string)(this["Series"])); }
            set { this["Series"] = value; }
        }
        
        /// <summary>
        /// The default text False converts to the bool false, so a new profile starts with IsOnline
        /// off.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsOnline {
            // The cast unboxes the stored object; it holds because the provider stores a bool for
            // a bool property.
            get { return ((bool)(this["IsOnline"])); }
            set { this["IsOnline"] = value; }
        }
        
        /// <summary>
        /// All four series auto-mode flags default to True; each series has its own flag and mode
        /// text, stored independently of the others.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MSeriesCommAutoMode {
            get { return ((bool)(this["MSeriesCommAutoMode"])); }
            set { this["MSeriesCommAutoMode"] = value; }
        }
        
        /// <summary>
        /// Unlike the C, Nemo and GX series, whose mode texts default to ModbusRTU, the M series
        /// mode defaults to GW_MODE.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GW_MODE")]
        public string MSeriesCommMode {
            // The mode is held as free text rather than as an enum, so whatever string is saved
            // here is read back unchanged.
            get { return ((string)(this["MSeriesCommMode"])); }
            set { this["MSeriesCommMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CSeriesCommAutoMode {
            get { return ((bool)(this["CSeriesCommAutoMode"])); }
            set { this["CSeriesCommAutoMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ModbusRTU")]
        public string CSeriesCommMode {
            get { return ((string)(this["CSeriesCommMode"])); }
            set { this["CSeriesCommMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NemoSeriesCommAutoMode {
            get { return ((bool)(this["NemoSeriesCommAutoMode"])); }
            set { this["NemoSeriesCommAutoMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ModbusRTU")]
        public string NemoSeriesCommMode {
            get { return ((string)(this["NemoSeriesCommMode"])); }
            set { this["NemoSeriesCommMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GXSeriesCommAutoMode {
            get { return ((bool)(this["GXSeriesCommAutoMode"])); }
            set { this["GXSeriesCommAutoMode"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ModbusRTU")]
        public string GXSeriesCommMode {
            get { return ((string)(this["GXSeriesCommMode"])); }
            set { this["GXSeriesCommMode"] = value; }
        }
        
        /// <summary>
        /// The adapter and device COM names for the C, Nemo and GX series all start empty; each
        /// series keeps its own pair.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CSeriesNetworkAdapter {
            get { return ((string)(this["CSeriesNetworkAdapter"])); }
            set { this["CSeriesNetworkAdapter"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CSeriesDeviceComName {
            get { return ((string)(this["CSeriesDeviceComName"])); }
            set { this["CSeriesDeviceComName"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NemoSeriesNetworkAdapter {
            get { return ((string)(this["NemoSeriesNetworkAdapter"])); }
            set { this["NemoSeriesNetworkAdapter"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NemoSeriesDeviceComName {
            get { return ((string)(this["NemoSeriesDeviceComName"])); }
            set { this["NemoSeriesDeviceComName"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GXSeriesNetworkAdapter {
            get { return ((string)(this["GXSeriesNetworkAdapter"])); }
            set { this["GXSeriesNetworkAdapter"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GXSeriesDeviceComName {
            get { return ((string)(this["GXSeriesDeviceComName"])); }
            set { this["GXSeriesDeviceComName"] = value; }
        }
        
        /// <summary>
        /// Unlike the adapter and COM-name entries, this address setting starts with fixed default
        /// text rather than empty text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192.168.1.20")]
        public string MSeriesDeviceIPAddress {
            get { return ((string)(this["MSeriesDeviceIPAddress"])); }
            set { this["MSeriesDeviceIPAddress"] = value; }
        }
        
        /// <summary>
        /// Three separate COM names are kept for M series connections, each empty until it is
        /// chosen and saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MSeriesMSComName {
            get { return ((string)(this["MSeriesMSComName"])); }
            set { this["MSeriesMSComName"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MSeriesSimpleSlaveComName {
            get { return ((string)(this["MSeriesSimpleSlaveComName"])); }
            set { this["MSeriesSimpleSlaveComName"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MSeriesBusSlaveComName {
            get { return ((string)(this["MSeriesBusSlaveComName"])); }
            set { this["MSeriesBusSlaveComName"] = value; }
        }
        
        /// <summary>
        /// Stored as int; the default text 115200 converts to the number 115200.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("115200")]
        public int MSeriesBusModeBaudrate {
            get { return ((int)(this["MSeriesBusModeBaudrate"])); }
            set { this["MSeriesBusModeBaudrate"] = value; }
        }
        
        /// <summary>
        /// The default text One converts through the enum converter to StopBits.One, so any stored
        /// text must match a StopBits member name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("One")]
        public global::System.IO.Ports.StopBits MSeriesBusModeStopBits {
            get { return ((global::System.IO.Ports.StopBits)(this["MSeriesBusModeStopBits"])); }
            set { this["MSeriesBusModeStopBits"] = value; }
        }
        
        /// <summary>
        /// Likewise, None converts to Parity.None, so the bus mode starts at 115200 baud, no parity
        /// and one stop bit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.IO.Ports.Parity MSeriesBusModeParity {
            get { return ((global::System.IO.Ports.Parity)(this["MSeriesBusModeParity"])); }
            set { this["MSeriesBusModeParity"] = value; }
        }
        
        /// <summary>
        /// Each series keeps its own zoom factor as a float; the default text 1 converts to 1.0f.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float MSeriesModuleZoomFactor {
            // Cast from object to float; a saved float is written as text and read back, so 1.25f
            // set here returns as 1.25f after a restart.
            get { return ((float)(this["MSeriesModuleZoomFactor"])); }
            set { this["MSeriesModuleZoomFactor"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float CSeriesModuleZoomFactor {
            get { return ((float)(this["CSeriesModuleZoomFactor"])); }
            set { this["CSeriesModuleZoomFactor"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float NemoSeriesModuleZoomFactor {
            get { return ((float)(this["NemoSeriesModuleZoomFactor"])); }
            set { this["NemoSeriesModuleZoomFactor"] = value; }
        }
        
        /// <summary>
        /// The last of the four zoom factors; all four start at 1.0f and change independently.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float GXSeriesModuleZoomFactor {
            get { return ((float)(this["GXSeriesModuleZoomFactor"])); }
            set { this["GXSeriesModuleZoomFactor"] = value; }
        }
    }
}
