namespace Fentavex.idesigner.Models.Modules
{
    /// <summary>
    /// Settings of one pulse output channel; null means not read.
    /// </summary>
    public class PL_ChannelSetting_Model
    {
        public int? StartupSpeed { get; set; }

        public byte? HomingMode { get; set; }

        public int? HomingSpeed { get; set; }

        public int? HomingApprochSpeed { get; set; }

        public byte? InputLogic { get; set; }

        public int? Scaling { get; set; }
    }
}
