namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// M series relay module; it has no settings beyond the shared module information.
    /// </summary>
    public class Relay_Model : IModule_Model
    {
    }
}
