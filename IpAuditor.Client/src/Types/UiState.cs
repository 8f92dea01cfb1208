/*
 * Three UI states, Initial, Error and Continue, as plain enum values.
 */
namespace IpAuditor.Client.Types
{
    public enum UiState
    {
        Initial,
        Error,
        Continue
    }
}
