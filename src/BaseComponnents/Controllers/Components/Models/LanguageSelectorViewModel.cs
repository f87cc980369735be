/*
 * Read-only data for the language selector views. SupportedLanguages is kept as passed, so a lazy
 * sequence from the component is re-evaluated on each enumeration.
 */
namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;

public class LanguageSelectorViewModel
{
    public LanguageSelectorViewModel(string currentLanguage, string currentLanguageName, IEnumerable<LanguageViewModel> supportedLanguages)
    {
        SupportedLanguages = supportedLanguages;
        CurrentLanguageName = currentLanguageName;
        CurrentLanguage = currentLanguage;
    }

    public string CurrentLanguage { get; }
    public string CurrentLanguageName { get; }
    public IEnumerable<LanguageViewModel> SupportedLanguages { get; }
}
