namespace i_Designer.Service.OtherService.Models
{
    /// <summary>
    /// Result of a background job (save, firmware update ...), handed to RunWorkerCompleted as e.Result.
    /// </summary>
    public class TryCatchResult_Model
    {
        public string Feature { get; set; }

        public bool Success { get; set; }

        public int ErrorCode { get; set; }

        public string ErrorReason { get; set; }

        public string ModuleName { get; set; }
    }
}
