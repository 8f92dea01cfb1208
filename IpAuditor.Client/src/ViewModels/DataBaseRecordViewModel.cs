/*
 * Wraps one stored IpReportModel for a database grid row. Every computed property reads straight
 * from Report, so Report must be set before any of them is read. Tags are read through
 * Report.GetTags and written back through Report.AddTags, with a manual change notice for the
 * joined Tags text.
 */
using System.Collections.Generic;
using System.Linq;
using IpAuditor.Client.Types;
using IpAuditor.Data;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class DataBaseRecordViewModel : BindableBase
    {
        public string Error { get; set; }
        public bool IsValid => Report.IsValid();
        public bool Invalid => Report.IsBroken();
        public bool HasData { get; set; }
        public bool HasIp => Report.Ip is not null;
        public string Ports => Report.GetShortOpenPortsString();
        /// <summary>
        /// An empty string when TagsList is null; otherwise the entries joined by single spaces.
        /// </summary>
        public string Tags => Report.TagsList is null ? string.Empty : string.Join(' ', Report.TagsList);
        public IpReportModel Report { get; set; }
        public bool Checked { get; set; }
        public List<string> HashTags
        {
            get
            {
                return Report.GetTags();
            }
            set
            {
                Report.AddTags(value);
            }
        }
        public string HashTagsString => HashTags.Count > 0 ? string.Join(" ", HashTags) : string.Empty;

        /// <summary>
        /// For three tags, this returns the first two and ManyHashTags is true; for two or fewer,
        /// it returns all of them and ManyHashTags is false.
        /// </summary>
        public List<string> HashTagsShorted
        {
            get
            {
                return HashTags.Take(2).ToList();
            }
        }

        public bool ManyHashTags
        {
            get
            {
                return HashTags.Count > 2;
            }
        }

        /// <summary>
        /// Passes the current GetTags result back through the setter into Report.AddTags. It then
        /// raises the change for Tags, which has no notifying setter.
        /// </summary>
        public void UpdateReport()
        {
            HashTags = HashTags;
            RaisePropertyChanged(nameof(Tags));
        }

        public void AddTags(List<string> tags)
        {
            var existing = HashTags;
            // Except uses set semantics, so it drops both tags already present and repeats within
            // the input: existing [a] with tags [a, b, b] gives [b].
            var unique = tags.Except(existing).ToList();
            HashTags.AddRange(unique);
            // The getter runs again here, so Report.AddTags receives whatever GetTags returns at
            // this point.
            HashTags = HashTags;
            RaisePropertyChanged(nameof(Tags));

        }
    }
}
