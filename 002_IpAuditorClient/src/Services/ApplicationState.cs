using System;
using IpAuditor.Client.Types;

namespace IpAuditor.Client.Services
{
    public class ApplicationState
    {
        /// <summary>
        /// A new state starts in Beginner mode with an idle UI.
        /// </summary>
        public ApplicationMode Mode { get; set; } = ApplicationMode.Beginner;
        public UiState UiState { get; set; } = UiState.Initial;

        public event Action ModeChanged;
        public event Action UiStateChanged;
    }
}
