/*
 * Exposes main-window values derived from the shared ApplicationState. Mode, BeginnerMode and the
 * image layout are read from it on each get.
 */
using IpAuditor.Client.Services;
using IpAuditor.Client.Types;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public partial class MainWindowViewModel : BindableBase
    {
        private readonly ApplicationState _appState;

        public MainWindowViewModel(ApplicationState appState)
        {
            _appState = appState;
        }

        public string CurrentViewId { get; set; }

        public ApplicationMode Mode => _appState.Mode;
        public bool BeginnerMode => Mode == ApplicationMode.Beginner;

        /// <summary>
        /// In the Initial state the image is 600 high with a -17 top margin; in any other state it
        /// is 808 high with no margin.
        /// </summary>
        public int ImgHeight => _appState.UiState == UiState.Initial ? 600 : 808;
        
        public Avalonia.Thickness ImgMargin => _appState.UiState == UiState.Initial
            ? new Avalonia.Thickness(0, -17, 0, 0)
            : new Avalonia.Thickness(0, 0, 0, 0);
        
        public bool DownloadingUpdate { get; set; }
        public double DownloadPercent { get; set; }
    }
}
