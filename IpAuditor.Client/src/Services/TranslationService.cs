using IpAuditor.Client.Resources;

namespace IpAuditor.Client.Services
{
    public class TranslationService
    {
        /// <summary>
        /// Sets App.Locale to the language's texts. Only English ships, so every language falls back to it.
        /// </summary>
        public void SetLanguage(string language)
        {
            App.Locale = new Locale();
        }
    }
}
