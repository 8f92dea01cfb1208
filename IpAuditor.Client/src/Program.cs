/*
 * Builds the Avalonia app around App with platform detection and trace logging. It then runs it
 * under the classic desktop lifetime that App.OnInitialized relies on.
 */
using Avalonia;
using Avalonia.Controls;

namespace IpAuditor.Client
{
    class Program
    {
        public static void Main(string[] args) => BuildAvaloniaApp()
           .StartWithClassicDesktopLifetime(args);

        public static AppBuilder BuildAvaloniaApp()
            => AppBuilder.Configure<App>()
                .UsePlatformDetect()
                .LogToTrace();
    }

}
