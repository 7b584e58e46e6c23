// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
namespace System.Management
{
    /// <summary>The status codes of WMI, with the values WMI gives them.</summary>
    public enum ManagementStatus
    {
        NoError = 0,
        OperationCanceled = 0x40006,
        NotFound = unchecked((int)0x80041002),
        InvalidQuery = unchecked((int)0x80041017),
    }

    /// <summary>An error status returned by the WMI service.</summary>
    public class ManagementException : SystemException
    {
        internal ManagementException(ManagementStatus status) : base(TextOf(status))
        {
            ErrorCode = status;
        }

        public ManagementStatus ErrorCode { get; }

        // The texts WMI gives the statuses that this service returns.
        private static string TextOf(ManagementStatus status)
        {
            switch (status)
            {
                case ManagementStatus.NotFound: return "Not found ";
                case ManagementStatus.InvalidQuery: return "Invalid query ";
                default: return status.ToString();
            }
        }
    }
}
