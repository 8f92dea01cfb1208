/*
 * Holds the mode and UI state shared across view models, starting as Beginner and Initial. Each
 * setter stores the value and then raises its event, even when the new value equals the old one.
 */
using System;
using IpAuditor.Client.Types;

namespace IpAuditor.Client.Services
{
    public class ApplicationState
    {
        private ApplicationMode _mode = ApplicationMode.Beginner;
        private UiState _uiState = UiState.Initial;

        public ApplicationMode Mode
        {
            get => _mode;
            set { _mode = value; ModeChanged?.Invoke(); }
        }

        public UiState UiState
        {
            get => _uiState;
            set { _uiState = value; UiStateChanged?.Invoke(); }
        }

        public event Action ModeChanged;
        public event Action UiStateChanged;
    }
}
