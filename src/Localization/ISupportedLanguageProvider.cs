namespace SnagitCommonDotNet.Localization
{
    public interface ISupportedLanguageProvider
    {
        /// <summary>
        /// The language code of the user interface, such as "en".
        /// </summary>
        string GetSupportedLanguage();
    }
}
