/*
 * Gathers the app's reactions in one place: a blocked account with its exception, an unexpected
 * HTTP 400 that may close the app, and corrupted settings.
 */
using IpAuditor.Client.Exceptions;
using IpAuditor.Client.ViewModels;
using IpAuditor.Client.Views;
using IpAuditor.Domain.Exception;
using System.Security.Cryptography;
using VanguardApi.Exception;

namespace IpAuditor.Client.Services
{
    public class ErrorService
    {
        public void HandleAccountBlocked(AccountBlockedException ex)
        {

        }
        
        public void HandleUnexpectedHttp400(bool closeApp = false)
        {

        }

        public void HandleSettingsCorrupted()
        {

        }
    }
}
