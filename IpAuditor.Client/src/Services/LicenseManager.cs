/*
 * Manages this device's licence. It talks to the licence server through a LicenseClient that uses
 * the VanguardHandler's proxy, and it identifies the device by its hardware hash. The licence is
 * kept as JSON in license.json under the app directory. Activate and Transfer pass their server
 * result to Store, which writes the file only on success. Every read goes back to that file.
 */
using HardwareHelper;
using IpAuditor.Client.Helper;
using IpAuditor.Client.Types;
using IpAuditor.Data;
using IpAuditor.Domain;
using IpAuditor.Domain.Exception;
using IpAuditor.Domain.Model;
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using VanguardApi;
using VanguardApi.Exception;
using VanguardApi.License.Response;

namespace IpAuditor.Client.Services
{
    public class LicenseManager : IDisposable
    {
        private static readonly string LicenseFile = Path.Combine(DirectoryHelper.AppDir, "license.json");

        private readonly VanguardHandler _vanguardHandler;
        private readonly IHardwareIdentity _hardwareIdentity;

        public LicenseManager(VanguardHandler vanguardHandler, IHardwareIdentity hardwareIdentity)
        {
            _vanguardHandler = vanguardHandler;
            _hardwareIdentity = hardwareIdentity;
        }

        /// <summary>
        /// A licence is stored only by a successful activation or transfer.
        /// </summary>
        public bool LicenseExists => File.Exists(LicenseFile);

        /// <summary>
        /// A new client is built on each access, so every call uses the handler's proxy as it is at
        /// that moment.
        /// </summary>
        private LicenseClient Server => new LicenseClient(_vanguardHandler.Proxy);

        /// <summary>
        /// Reads and parses the file again on each access, and gives null when there is no file.
        /// </summary>
        private LicenseInfo StoredLicense => LicenseExists ? JsonSerializer.Deserialize<LicenseInfo>(File.ReadAllText(LicenseFile)) : null;

        /// <summary>
        /// The stored licence's user and key; both null when no licence is stored.
        /// </summary>
        public (string username, string key) GetLicenseData()
        {
            // Read once, so the user and the key come from the same parse.
            var license = StoredLicense;
            return (license?.Username, license?.Key);
        }

        /// <summary>
        /// Requires a stored licence: with no file, StoredLicense is null and this throws.
        /// </summary>
        public DateTime GetLicenseExpiration() => StoredLicense.Expiration;

        /// <summary>
        /// The user's saved settings, or the defaults when none are saved.
        /// </summary>
        public SettingsService GetSettings(string username)
        {
            // The user name is appended as it is. For example, "u1" gives settingsu1.json, and a
            // null name gives settings.json.
            var file = Path.Combine(DirectoryHelper.AppDir, $"settings{username}.json");
            return File.Exists(file) ? JsonSerializer.Deserialize<SettingsService>(File.ReadAllText(file)) : new SettingsService();
        }

        /// <summary>
        /// Registers this device for the broker; returns the server's error, null on success.
        /// </summary>
        public string Register(string broker) => Server.Register(broker, _hardwareIdentity.GetDeviceHash());

        private static string Store(string error, LicenseInfo license)
        {
            // A null error means success: the licence is written, replacing any earlier file. Any
            // other error leaves the file untouched and is returned unchanged.
            if (error is null)
            {
                // The directory may not exist yet, and WriteAllText does not create it.
                Directory.CreateDirectory(DirectoryHelper.AppDir);
                File.WriteAllText(LicenseFile, JsonSerializer.Serialize(license));
            }
            return error;
        }

        public void Dispose()
        {
            
        }

        public async Task StartApplication()
        {
            
        }

        public bool CheckLicenseLocally() {
            return true;
        }
        
        public async Task DoCharge()
        {
            
        }
        
        public async Task<string> Activate(string key, string email, bool extend)
        {
            // C# evaluates arguments left to right, so the server call has filled license before
            // Store reads it.
            return Store(Server.Activate(key, email, _hardwareIdentity.GetDeviceHash(), extend, out var license), license);
        }

        public async Task<string> Transfer(string key, string email)
        {
            return Store(Server.Transfer(key, email, _hardwareIdentity.GetDeviceHash(), out var license), license);
        }

        public static bool IsBlocked(string error)
        {
            // This is a case-insensitive substring test, and a null error gives false through ==
            // true. For example, "Account Blocked" gives true.
            return error?.Contains("blocked", StringComparison.OrdinalIgnoreCase) == true;
        }

        public static bool IsInvalidData(string error)
        {
            return error?.Contains("invalid", StringComparison.OrdinalIgnoreCase) == true;
        }
    }
}
