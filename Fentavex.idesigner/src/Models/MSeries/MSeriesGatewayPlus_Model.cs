/*
 * Configuration of an M series gateway module held entirely as strings: identity, Ethernet
 * addressing, and for each of four channels a communication mode and timeout, serial port settings
 * and a mapping. Nothing here parses or range-checks a value, so every property accepts any text,
 * including empty or null.
 */
namespace Fentavex.idesigner.Models.MSeries
{
    public class MSeriesGatewayPlus_Model
    {
        public string ModbusID { get; set; }

        public string HardwareVersion { get; set; }

        public string FirmwareVersion { get; set; }

        public string SerialNumber { get; set; }

        public string ModuleName { get; set; }

        //Ethernet
        public string IPAddress { get; set; }

        /// <summary>
        /// Ethernet addresses and the MAC are plain text; this class does not check their format.
        /// </summary>
        public string Mask { get; set; }

        public string Gateway { get; set; }

        public string MAC { get; set; }

        //Communication Mode
        public string CH1Mode { get; set; }

        /// <summary>
        /// Each channel N has a CHNMode and CHNTimeOut pair; the four pairs are laid out the same
        /// way, as are the serial and mapping groups below.
        /// </summary>
        public string CH1TimeOut { get; set; }

        public string CH2Mode { get; set; }

        public string CH2TimeOut { get; set; }

        public string CH3Mode { get; set; }

        public string CH3TimeOut { get; set; }

        public string CH4Mode { get; set; }

        public string CH4TimeOut { get; set; }

        //Serial Port
        public string CH1BaudRate { get; set; }

        public string CH1Parity { get; set; }

        /// <summary>
        /// Each channel stores Wordlength and DataBits as two independent strings.
        /// </summary>
        public string CH1Wordlength { get; set; }

        public string CH1DataBits { get; set; }

        public string CH1StopBits { get; set; }

        public string CH2BaudRate { get; set; }

        public string CH2Parity { get; set; }

        public string CH2Wordlength { get; set; }

        public string CH2DataBits { get; set; }

        public string CH2StopBits { get; set; }

        public string CH3BaudRate { get; set; }

        public string CH3Parity { get; set; }

        public string CH3Wordlength { get; set; }

        public string CH3DataBits { get; set; }

        public string CH3StopBits { get; set; }

        public string CH4BaudRate { get; set; }

        public string CH4Parity { get; set; }

        public string CH4Wordlength { get; set; }

        public string CH4DataBits { get; set; }

        public string CH4StopBits { get; set; }

        //Mapping
        public string CH1MappingModeType { get; set; }

        /// <summary>
        /// Each channel's mapping pairs a mode type with an IP address and port, plus a StartID and
        /// EndID, all as text.
        /// </summary>
        public string CH1MappingIPAddress { get; set; }

        public string CH1MappingPort { get; set; }

        public string CH1MappingStartID { get; set; }

        public string CH1MappingEndID { get; set; }

        public string CH2MappingModeType { get; set; }

        public string CH2MappingIPAddress { get; set; }

        public string CH2MappingPort { get; set; }

        public string CH2MappingStartID { get; set; }

        public string CH2MappingEndID { get; set; }

        public string CH3MappingModeType { get; set; }

        public string CH3MappingIPAddress { get; set; }

        public string CH3MappingPort { get; set; }

        public string CH3MappingStartID { get; set; }

        public string CH3MappingEndID { get; set; }

        public string CH4MappingModeType { get; set; }

        public string CH4MappingIPAddress { get; set; }

        public string CH4MappingPort { get; set; }

        public string CH4MappingStartID { get; set; }

        public string CH4MappingEndID { get; set; }
    }
}
