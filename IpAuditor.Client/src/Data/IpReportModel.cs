using System.Collections.Generic;
using System.Linq;

namespace IpAuditor.Data
{
    /// <summary>
    /// One checked address: where it is, how it scored and which ports are open.
    /// </summary>
    public class IpReportModel
    {
        public string Ip { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string City { get; set; }
        public int? Score { get; set; }
        public double? FloatScore { get; set; }
        public bool Error { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public List<string> TagsList { get; set; }
        public List<int> OpenPorts { get; set; }

        /// <summary>
        /// The stored list itself, so that changes to it are kept.
        /// </summary>
        public List<string> GetTags() => TagsList ??= new List<string>();

        /// <summary>
        /// Adds the tags that are not stored yet.
        /// </summary>
        public void AddTags(List<string> tags)
        {
            var stored = GetTags();
            stored.AddRange(tags.Except(stored).ToList());
        }

        public bool IsValid() => !Error && Score.HasValue;

        public bool IsBroken() => Error;

        /// <summary>
        /// The first three open ports, e.g. "22, 80, 443, ..." when there are more.
        /// </summary>
        public string GetShortOpenPortsString()
        {
            if (OpenPorts is null)
                return string.Empty;
            return string.Join(", ", OpenPorts.Take(3)) + (OpenPorts.Count > 3 ? ", ..." : string.Empty);
        }
    }
}
