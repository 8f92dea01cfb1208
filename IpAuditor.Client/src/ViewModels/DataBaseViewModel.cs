/*
 * Holds the state of the report database grid: the row view models, search and date or rating
 * filters, and comparison mode. It also keeps the tag lists for import and tag addition, the
 * selected context action, grid settings, and the commands bound by the view. The Can* flags are
 * derived from Reports and Compare on every read, so Reports must be non-null before they are
 * evaluated.
 */
using System;
using System.Linq;
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Client.Views;
using Prism.Mvvm;
using Prism.Unity;
using IpAuditor.Client.Models;
using System.Collections.ObjectModel;
using IpAuditor.Client.Types;
using IpAuditor.Data;
using Avalonia;
using Avalonia.Data;
using IpAuditor.Client.Services.Repositories;

namespace IpAuditor.Client.ViewModels
{
    public class DataBaseViewModel: BindableBase
    {
        /// <summary>
        /// True as soon as at least one row is checked.
        /// </summary>
        public bool ItemsSelected
        {
            get
            {
                return Reports.Any(a => a.Checked);
            }
        }
        /// <summary>
        /// With 5 reports, one checked and Compare off, this is false; it becomes true once no row
        /// is checked.
        /// </summary>
        public bool CanCheckIp
        {
            get
            {
                return Reports.Count > 0 && !Compare && !ItemsSelected;
            }
        }
        /// <summary>
        /// Unlike CanCheckIp, this ignores the selection: any non-empty list outside compare mode
        /// allows it.
        /// </summary>
        public bool CanDisplayReports
        {
            get
            {
                return Reports.Count > 0 && !Compare;
            }
        }
        public string SearchText { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int RatingFrom { get; set; }
        public int RatingTo { get; set; }
        /// <summary>
        /// Both filters start off, so DateFrom, DateTo, RatingFrom and RatingTo only matter once a
        /// flag is set.
        /// </summary>
        public bool FilterByDate { get; set; } = false;
        public bool FilterByRating { get; set; } = false;
        public bool Compare { get; set; } = false;
        public bool HideImport { get; }
        public bool AllSelected { get; set; }
        /// <summary>
        /// Delete is the action preselected for checked rows.
        /// </summary>
        public DataGridContextAction ContextAction { get; set; } = DataGridContextAction.Delete;
        public bool TagAddition { get; set; } = false;
        /// <summary>
        /// Both tag collections start empty, and their latest-entry strings start as empty strings
        /// rather than null.
        /// </summary>
        public ObservableCollection<string> ImportTags { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> NewTags { get; set; } = new ObservableCollection<string>();
        public string LatestNewTag { get; set; } = string.Empty;
        public string LatestImportTag { get; set; } = string.Empty;
        public string SelectedDatesString { get; }
        public ObservableCollection<DataBaseRecordViewModel> Reports { get; set; }
        public readonly SettingsService settingsService;
        public string SuccessMessage { get; set; }
        public bool HasSuccessMessage
        {
            get; set;
        }
        public ICommand ReportCommand { get; }
        public ICommand SelectCommand { get; }
        public ICommand SearchCommand { get; }
        public ICommand ApplyActionCommand { get; }
        public ICommand ImportCommand { get; }

        public ICommand ResetCommand { get; }
        public ICommand ClearCommand { get; }
        public ICommand CopyToClipboardCommand { get; }

        public ICommand RecheckCommand { get; }
        public ICommand ResetGridSettingsCommand { get; }
        public ICommand CancelCompareCommand { get; }
        public ReportGridSettings ReportGridSettings { get; set; }
        public bool DataFromSession { get; set; }
    }
}
