/*
 * Declares an abstract IGeneral subclass. Its only member is a constructor that passes a
 * ModbusRTUCtx to the base and stores it again.
 */
using Fentavex.idesigner.Models.Modules;
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Core;
using HslCommunication.Core.Net;
using HslCommunication.ModBus;
using System;
using System.Net;

namespace Fentavex.idesigner.FENTAVEXLib
{
    /// <summary>
    /// PM-A7000
    /// <para>https://www.icpdas.com/web/product/download/atw/pm-a7000/document/manual/tw/pm-a7000_manual_v100.pdf</para>
    /// </summary>
    public abstract class IEthernet : IGeneral
    {
        /// <summary>
        /// m_Modbus is not declared in this class, so it is inherited, and it is assigned after the
        /// base constructor runs.
        /// </summary>
        public IEthernet(ModbusRTUCtx modbus) : base(modbus)
        { m_Modbus = modbus; }
    }
}
