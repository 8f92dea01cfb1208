/*
 * Carries one user's settings and licence data as a plain object. LicenseManager.GetSettings fills
 * it from settings{username}.json, or returns a new instance when that file is missing.
 */
using System;
using System.Collections.Generic;
using IpAuditor.Client.Models;
using IpAuditor.Domain.Model;
using VanguardApi.License.Response;
using VanguardApi.Http;

namespace IpAuditor.Client.Services
{
    public class SettingsService
    {
        /// <summary>
        /// Error, FirstRun, ExecutePeriodMilliseconds, ChargeIntervalsMilliseconds, Signature,
        /// Endpoint and HttpTimeouts have no setter, so other code can only read them.
        /// </summary>
        public bool Error { get; }
        public VersionInfo Version { get; set; }
        public bool FirstRun { get; }
        public ApplicationInfo ApplicationInfo { get; }
        public bool LastChargeSucceeded { get; set; }
        public int? ExecutePeriodMilliseconds { get; }
        public List<int> ChargeIntervalsMilliseconds { get; }
        public string Signature { get; }
        public string UserEmail { get; set; }
        public string LastCheckedIp { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// The nullable values, such as ExpertMode and Credits, keep an unset state apart from
        /// false or zero.
        /// </summary>
        public bool? ExpertMode { get; set; }
        public int? Credits { get; set; }
        public ReportGridSettings ReportGridSettings { get; set; }
        public LicenseInfo LicenseInfo { get; set; }
        public string Endpoint { get; }
        public HttpTimeouts HttpTimeouts { get; }
        public bool InstallRequestDone { get; set; }
        /// <summary>
        /// The proxy the program's calls go through; null when none is set.
        /// </summary>
        public string Proxy { get; set; }

        public event Action GridReordered;
    }
}
