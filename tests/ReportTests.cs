/*
 * Tests for report records, the history list, the single-report view and PDF export, the device
 * hash, and several helpers. Most tests build objects directly and check properties. The two
 * AvaloniaFact tests run inside the headless app session, which supplies the Prism container and
 * windows. ChosenPath stands in for the platform's storage provider, so the PDF save writes to a
 * known temporary path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Platform;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using HardwareHelper;
using IpAuditor.Client.Services;
using IpAuditor.Client.Types;
using IpAuditor.Client.Utils;
using IpAuditor.Client.ViewModels;
using IpAuditor.Client.Views;
using IpAuditor.Data;
using Prism.Ioc;
using Xunit;

namespace IpAuditor.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Returns a fresh report on each call. Its two tags and four ports give the record test a
        /// tag to merge and a port list long enough to be cut short.
        /// </summary>
        private static IpReportModel Report() => new()
        {
            Ip = "203.0.113.7", Country = "Kenya", CountryCode = "KE", City = "Nairobi", Score = 80, FloatScore = 79.6,
            Latitude = -1.3, Longitude = 36.8, TagsList = new List<string> { "a", "b" }, OpenPorts = new List<int> { 22, 80, 443, 8080 }
        };

        [Fact]
        public void DeviceHashIsTheSameHexStringEachTime()
        {
            var hash = new HardwareIdentity().GetDeviceHash();
            // The hash must be exactly 64 uppercase hex characters.
            Assert.Matches("^[0-9A-F]{64}$", hash);
            // The second check compares against a separate instance, not a repeated call, so the
            // hash must not vary between objects.
            Assert.Equal(hash, new HardwareIdentity().GetDeviceHash());
        }

        [Fact]
        public void RecordAddsOnlyNewTagsToItsReport()
        {
            var record = new DataBaseRecordViewModel { Report = Report() };

            // "b" is already present, so only "c" is appended: a,b plus b,c gives a,b,c.
            record.AddTags(new List<string> { "b", "c" });

            Assert.Equal(new[] { "a", "b", "c" }, record.Report.TagsList);
            // The short list keeps the first two of the three tags, and ManyHashTags reports that
            // more exist.
            Assert.Equal(new[] { "a", "b" }, record.HashTagsShorted);
            Assert.True(record.ManyHashTags);
            Assert.Equal("a b c", record.Tags);
            Assert.Equal("a b c", record.HashTagsString);
            // Of the ports 22, 80, 443 and 8080, the first three are shown and the fourth becomes
            // "...".
            Assert.Equal("22, 80, 443, ...", record.Ports);
            Assert.True(record.IsValid);
            Assert.False(record.Invalid);
            Assert.True(record.HasIp);
            // A report with no tags yields an empty string, not null.
            Assert.Equal("", new DataBaseRecordViewModel { Report = new IpReportModel() }.HashTagsString);
        }

        [Fact]
        public void HistoryFlagsFollowTheCheckedRowsAndCompare()
        {
            var row = new DataBaseRecordViewModel { Report = Report() };
            var history = new DataBaseViewModel { Reports = new ObservableCollection<DataBaseRecordViewModel> { row } };
            // With nothing checked, a single IP can be checked but no items count as selected.
            Assert.True(history.CanCheckIp);
            Assert.False(history.ItemsSelected);

            // Checking the row flips the history's flags, so the history follows its rows' Checked
            // state.
            row.Checked = true;
            Assert.True(history.ItemsSelected);
            Assert.False(history.CanCheckIp);
            Assert.True(history.CanDisplayReports);

            // Compare mode turns off displaying reports even while a row is selected.
            history.Compare = true;
            Assert.False(history.CanDisplayReports);
        }

        [AvaloniaFact]
        public void SingleReportShowsTheReportWithItsFlagAndMap()
        {
            // Resolving from the container needs the app session, which is why this is an
            // AvaloniaFact.
            var viewModel = ContainerLocator.Container.Resolve<SingleIpReportViewModel>();
            viewModel.ApplyIpReport(Report());
            // The flag path is built from CountryCode "KE".
            Assert.Equal("/Assets/FlagKE.png", viewModel.FlagPath);
            Assert.Equal("Nairobi", viewModel.City);
            Assert.True(viewModel.CanGoMap);

            // A latitude of 0 with a nonzero longitude still allows the map.
            viewModel.ApplyIpReport(new IpReportModel { Latitude = 0, Longitude = 30 });
            Assert.True(viewModel.CanGoMap);
            // A report with no coordinates set turns the map off.
            viewModel.ApplyIpReport(new IpReportModel());
            Assert.False(viewModel.CanGoMap);
        }

        [AvaloniaFact]
        public async Task SavePdfWritesTheReportWhereTheChosenPathPoints()
        {
            // A new temporary directory guarantees the file does not exist before the save.
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "report.pdf");
            // Registration must happen before the window saves, so the save picker returns this
            // path.
            ChosenPath.Register(path);
            var window = new SingleReportWindow(Report());
            window.Show();
            // Raising Click on the named button goes through the view's own handler, as a user
            // click would.
            window.FindControl<Button>("SavePdfButton").RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

            // The save finishes asynchronously, so the test waits for a non-empty file.
            await TestApp.Until(() => File.Exists(path) && new FileInfo(path).Length > 0);
            // Every PDF starts with the "%PDF" header.
            Assert.StartsWith("%PDF", File.ReadAllText(path));
            // Calling Save directly, with the same registration still in place, returns the chosen
            // path.
            Assert.Equal(path, await new SingleIpReportPdf(Report(), new PdfService()).Save(window));
        }

        [Fact]
        public void SortOrdersRepeatedValues()
        {
            var collection = new ObservableCollection<string> { "c", "a", "b", "a" };
            // The input contains a duplicate "a", and both copies must survive the sort.
            collection.Sort(string.CompareOrdinal);
            Assert.Equal(new[] { "a", "a", "b", "c" }, collection);
        }

        [Fact]
        public void FileStreamCountsWhatIsWritten()
        {
            using var stream = new DetailedFileStream(Path.GetTempFileName(), FileMode.Create);
            var progress = new List<long>();
            // The handler reads CurrentSize at each event, recording the running total.
            stream.Progress += (_, _) => progress.Add(stream.CurrentSize);

            stream.Write(new byte[10], 0, 10);
            stream.Write(new byte[5], 0, 5);

            // One event per Write, with cumulative sizes 10 and then 10 + 5 = 15.
            Assert.Equal(new long[] { 10, 15 }, progress);
        }

        [Fact]
        public void MainImageFollowsTheUiState()
        {
            var state = new ApplicationState();
            var viewModel = new MainWindowViewModel(state);
            var changes = 0;
            // The two handlers count differently (1 and 10), so a total of 11 shows each event
            // fired exactly once.
            state.UiStateChanged += () => changes++;
            state.ModeChanged += () => changes += 10;
            // In the initial UI state the image is 600 high and shifted up 17.
            Assert.Equal(600, viewModel.ImgHeight);
            Assert.Equal(new Thickness(0, -17, 0, 0), viewModel.ImgMargin);

            state.UiState = UiState.Continue;
            // In the Continue state the image grows to 808 and its margin is cleared.
            Assert.Equal(808, viewModel.ImgHeight);
            Assert.Equal(default, viewModel.ImgMargin);
            state.Mode = ApplicationMode.Expert;
            Assert.Equal(11, changes);
        }

        /// <summary>
        /// A platform's save dialog, answering with the path the user would choose.
        /// </summary>
        public class ChosenPath : DispatchProxy
        {
            /// <summary>
            /// Set after construction, because DispatchProxy creates the instance itself; each
            /// nested proxy receives the same path.
            /// </summary>
            private string _path;

            /// <summary>
            /// Registers the dialog as the platform's, through Avalonia's internal service locator.
            /// </summary>
            public static void Register(string path)
            {
                // These flags reach members of any visibility, static or instance.
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                // CurrentMutable is static, so it is read with a null target.
                var locator = typeof(AvaloniaLocator).GetProperty("CurrentMutable", all).GetValue(null);
                // Bind<IStorageProviderFactory>() returns a binding helper, and ToConstant on that
                // helper registers the proxy as the factory.
                var binding = locator.GetType().GetMethod("Bind", all).MakeGenericMethod(typeof(IStorageProviderFactory)).Invoke(locator, null);
                binding.GetType().GetMethod("ToConstant", all).MakeGenericMethod(typeof(IStorageProviderFactory))
                    .Invoke(binding, new object[] { Create<IStorageProviderFactory>(path) });
            }

            public static T Create<T>(string path)
            {
                // Creates a generated type that implements T and derives from ChosenPath. It is
                // cast through object because T and ChosenPath are unrelated at compile time.
                var proxy = Create<T, ChosenPath>();
                ((ChosenPath)(object)proxy)._path = path;
                return proxy;
            }

            /// <summary>
            /// Dispatches on the method name alone. CreateProvider returns a provider proxy,
            /// SaveFilePickerAsync returns a completed task holding a file proxy, and the file's
            /// Path getter returns the path as a Uri. Any other member throws
            /// NotSupportedException.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
            {
                nameof(IStorageProviderFactory.CreateProvider) => Create<IStorageProvider>(_path),
                nameof(IStorageProvider.SaveFilePickerAsync) => Task.FromResult(Create<IStorageFile>(_path)),
                "get_" + nameof(IStorageItem.Path) => new Uri(_path),
                _ => throw new NotSupportedException(method.Name)
            };
        }
    }
}
