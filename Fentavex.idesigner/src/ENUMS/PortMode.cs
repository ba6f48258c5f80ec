namespace Fentavex.idesigner.ENUMS
{
    public enum PortMode
    {
        /// <summary>
        /// The later members take implicit values, so Master is 1, Free_Port is 2 and None is 3.
        /// Inserting a member shifts them.
        /// </summary>
        Slave= 0x00,
        // MC=1: Master mode
        Master,
        // MC=2: 一般通訊模式
        Free_Port,
        None,
        Free = Free_Port, FreePort = Free_Port, Null = None

    }
}
