/*
 * State behind the tag-entry controls: a pending string the user types and an observable list of
 * committed tags. CollectTags commits the pending string and clears it, and RemoveTagCommand drops
 * a tag. Assigning a new list rewrites the pending string from the tags. Setters raise
 * PropertyChanged for bindings.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using IpAuditor.Client.Extensions;
using Prism.Commands;
using Prism.Mvvm;

namespace IpAuditor.Client.Controls.HashTagInput
{
    public partial class HashTagInputViewModel : BindableBase
    {
        private string _hashTagsString = string.Empty;
        private ObservableCollection<string> _hashTags = new ObservableCollection<string>();
        private ICommand _removeTagCommand;
        private bool _multipleAddresses;
        private string _hintText;

        /// <summary>
        /// With more than one address, the pending text takes line breaks.
        /// </summary>
        public bool MultipleAddresses
        {
            get => _multipleAddresses;
            set
            {
                _multipleAddresses = value;
                RaisePropertyChanged();
            }
        }

        public string HintText
        {
            get => _hintText;
            set
            {
                _hintText = value;
                RaisePropertyChanged();
            }
        }

        public bool HasTags => HashTags?.Count > 0;

        public string HashTagsString
        {
            get => _hashTagsString;
            set
            {
                // Equal strings return early, so a repeated assignment raises no change
                // notification.
                if (value == _hashTagsString)
                    return;

                _hashTagsString = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<string> HashTags
        {
            get => _hashTags;
            set
            {
                // Reference comparison: assigning the same collection instance does nothing, even
                // if its contents changed.
                if (value == _hashTags)
                    return;

                _hashTags = value;
                // The pending text is rebuilt from the new tags through AppendLineAll before the
                // collection change is announced.
                HashTagsString = new StringBuilder().AppendLineAll(HashTags, false).ToString();
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created on first use and cached; the command parameter is the tag string to remove.
        /// </summary>
        public ICommand RemoveTagCommand => _removeTagCommand ??= new DelegateCommand<string>(RemoveTag);

        public void CollectTags()
        {
            // Duplicates and an empty pending string are skipped; HashTags must not be null here.
            if (!string.IsNullOrWhiteSpace(HashTagsString) && !HashTags.Contains(HashTagsString))
                HashTags.Add(HashTagsString);

            // Cleared in every case, so a blank or duplicate entry is dropped; typing an existing
            // tag and pressing Enter leaves the list unchanged.
            HashTagsString = "";
        }

        private void RemoveTag(string tag)
        {
            // Removes the first equal entry; a tag not in the list is ignored.
            HashTags.Remove(tag);
        }
    }
}
