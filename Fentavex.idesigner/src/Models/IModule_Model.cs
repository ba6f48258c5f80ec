/*
 * Base model for one module's identity, liveness and byte-order settings, which the module models
 * in the namespaces below derive from. Nullable bytes let a setting stay unset rather than read as
 * 0. Clone gives the copy its own list objects, so adding to or removing from a copy's list leaves
 * the source's list unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Fentavex.idesigner.Models
{
    public class IModule_Model
    {
        //Byte-related settings
        public byte? DataMode_16bits { get; set; }

        public byte? DataMode_32bits { get; set; }

        public byte? FilterLevel { get; set; }

        public List<byte?> SlaveChannelEnable { get; set; }

        //Basic module information
        public string SlotID { get; set; }

        public string ModuleName { get; set; }

        public string FirmwareVersion { get; set; }

        public string HardwareVersion { get; set; }

        public string SerialNumber { get; set; }

        public byte? ModbusID { get; set; }

        public bool isModuleAlive { get; set; }

        public bool IsModuleTypeCorrect { get; set; }

        //Byte order chosen for the monitor (tag) view
        public byte? MonitorModeSlaveDataMode_16bit { get; set; }

        public byte? MonitorModeSlaveDataMode_32bit { get; set; }

        /// <summary>
        /// Copy whose lists are new objects, so editing the copy leaves the original alone.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every member, so at this point the clone still shares each
            // list with the source.
            object result = MemberwiseClone();
            // GetType() returns the runtime type, so public list properties of derived models are
            // handled too; a null list fails the is-test and stays null in the clone.
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                if (property.CanWrite && property.GetValue(this) is IList list && list.GetType().IsGenericType)
                {
                    // Builds a new list of the same type from the old one, e.g. a List<byte?> of
                    // three entries becomes a separate List<byte?> holding the same three entries;
                    // entries that are objects or nested lists are still shared.
                    property.SetValue(result, Activator.CreateInstance(list.GetType(), list));
                }
            }
            // Public fields are covered as well, such as the list fields that ModbusRTU_Model
            // initializes.
            foreach (FieldInfo field in GetType().GetFields())
            {
                if (field.GetValue(this) is IList list && list.GetType().IsGenericType)
                {
                    field.SetValue(result, Activator.CreateInstance(list.GetType(), list));
                }
            }
            return result;
        }
    }
}
