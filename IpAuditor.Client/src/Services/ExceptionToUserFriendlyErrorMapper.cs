/*
 * Turns exceptions into text for the user. The overload is chosen by the static type, so a
 * CheckFailedException held as System.Exception takes the general overload.
 */
using IpAuditor.Client.Exceptions;
using IpAuditor.Domain.Exception;

namespace IpAuditor.Client.Services
{
    public class ExceptionToUserFriendlyErrorMapper
    {
        public string ToError(CheckFailedException ex)
        {
            return null;
        }

        public string ToError(ImportException ex)
        {
            return null;
        }

        public string ToError(System.Exception ex)
        {
            return null;
        }
    }
}
