/*
 * Holds the translatable texts of the online I/O form. They cover captions for connection, module
 * selection and register fields, prefixed entries, prompt messages, status words and column
 * headers. Each is a settable string that stays null until assigned. The class is internal,
 * implements ILanguageSwitch_Model and has no logic, so picking and formatting the texts is left
 * to its callers.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    internal class FormOnlineIO_Model: ILanguageSwitch_Model
    {
        public string FormText { get; set; }
        public string SelectMode { get; set; }
        public string IPaddress { get; set; }
        public string Port { get; set; }
        public string SelectModuleType { get; set; }
        public string SelectInputModule { get; set; }
        public string SelectOutputModule { get; set; }
        public string SelectInOutputModule { get; set; }
        public string Debug { get; set; }
        public string RegisterAddress { get; set; }
        public string ModbusStation { get; set; }
        public string ModbusName { get; set; }
        public string Address { get; set; }
        public string Input { get; set; }
        public string Output { get; set; }
        public string Value { get; set; }
        public string Change { get; set; }
        public string Read { get; set; }
        public string ChangeRead { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The entries with the cbx prefix are grouped here, apart from the plain captions above.
        /// Each is still an ordinary string with no link to the others.
        /// </summary>
        public string cbxControlModule { get; set; }
        public string cbxCommucationModule { get; set; }
        public string cbxSimpleSlave { get; set; }
        public string cbxBusMode { get; set; }
        public string cbxSelect { get; set; }
        public string cbxDigitalModule { get; set; }
        public string cbxAnalogModule { get; set; }
        public string cbxModbusStation { get; set; }
        public string cbxSP01Station { get; set; }
        public string cbxModuleName { get; set; }
        public string cbxVirtualModbusStation { get; set; }
        public string cbxVirtualModuleName { get; set; }


        /// <summary>
        /// The entries with the msg prefix sit together here, and msgWarning is its own string,
        /// separate from the prompt texts after it.
        /// </summary>
        public string msgWarning { get; set; }
        public string msgPleaseSelectModule { get; set; }
        public string msgPleaseEnterBit { get; set; }
        /// <summary>
        /// Word1, Word2 and Word3 are three independent strings, so each prompt text is set and
        /// read on its own.
        /// </summary>
        public string msgPleaseEnterWord1 { get; set; }
        public string msgPleaseEnterWord2 { get; set; }
        public string msgPleaseEnterWord3 { get; set; }

        public string ModuleOutputStatus { get; set; }
        public string Status { get; set; }
        public string Successfully { get; set; }
        public string Failed { get; set; }

        /// <summary>
        /// colInput and colOutput are separate from Input and Output above, so the header and the
        /// caption texts are set independently.
        /// </summary>
        public string colInput { get; set; }
        public string colOutput { get; set; }
        public string LimitChannel { get; set; }

        /// <summary>
        /// msgPleaseEnterOutput2 is a second, separate string beside msgPleaseEnterOutput and is
        /// not derived from it.
        /// </summary>
        public string msgPleaseEnterOutput { get; set; }
        public string msgPleaseEnterOutput2 { get; set; }


    }
}
