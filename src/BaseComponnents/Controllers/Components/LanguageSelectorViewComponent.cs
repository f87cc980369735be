/*
 * Builds the language selector. The active language is the two-letter code of the thread's
 * culture. Each supported code gets a localized name and an active flag, and an optional tag picks
 * the view file.
 */
using Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Mvc;
using Narwhal.Fe.InfrastructureMvc.Business.LanguageSupport;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components;

public class LanguageSelectorViewComponent : ViewComponent
{
    private readonly LanguageSettings _languageSettings;
    private readonly IStringLocalizer<LanguageSelectorViewComponent> _localizer;

    public LanguageSelectorViewComponent(LanguageSettings languageSettings, IStringLocalizer<LanguageSelectorViewComponent> localizer)
    {
        _languageSettings = languageSettings;
        _localizer = localizer;
    }

    public Task<IViewComponentResult> InvokeAsync(string tag)
    {
        // CurrentCulture, not CurrentUICulture, decides the code; de-DE yields "de", which must
        // appear in SupportedLanguages for an item to be active.
        string activeLanguage = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

        var currentLanguageName = GetLanguageName(activeLanguage);

        // This is a lazy iterator, so the localizer lookups run again every time the view
        // enumerates the list.
        var supportedLanguages = BuildSupportedLanguages(activeLanguage);

        var model = new LanguageSelectorViewModel(activeLanguage, currentLanguageName, supportedLanguages);

        var viewName = "~/Views/Shared/Components/LanguageSelector/Default.cshtml";
        // The tag goes into the path as it is, e.g. "Flags" gives
        // .../LanguageSelector/Flags.cshtml; a null or empty tag keeps Default.
        if (!string.IsNullOrEmpty(tag))
        {
            viewName = $"~/Views/Shared/Components/LanguageSelector/{tag}.cshtml";
        }
        return Task.FromResult((IViewComponentResult)View(viewName, model));
    }

    private IEnumerable<LanguageViewModel> BuildSupportedLanguages(string activeLanguage)
    {
        foreach (var languageCode in _languageSettings.SupportedLanguages)
        {
            var languageName = GetLanguageName(languageCode);
            
            // The == comparison is ordinal and case-sensitive, so "DE" in the settings would not
            // match "de".
            yield return new LanguageViewModel(languageCode, languageName, activeLanguage == languageCode);
        }
    }

    private string GetLanguageName(string code)
    {
        // Tries the prefixed key first, then the bare code, then the code itself, e.g. "fi" shows
        // as "fi" when neither key exists.
        // A string the localizer does not find counts as missing.
        var languageName = _localizer[$"languageselector.language.{code}"] is { ResourceNotFound: false } prefixed ? prefixed.Value : null;
        languageName ??= _localizer[code] is { ResourceNotFound: false } bare ? bare.Value : code;
        return languageName;
    }
}

/// <summary>
/// Display item for one language; the constructor also derives the flag icon code.
/// </summary>
public class LanguageViewModel
{
    public LanguageViewModel(string code, string languageName, bool isActive)
    {
        Code = code;
        LanguageName = languageName;
        IsActive = isActive;

        // get flag icon code
        switch (Code.ToLower())
        {
            case "de":
                Flag = "de";
                break;
            case "fi":
                Flag = "fi";
                break;
            case "se":
            case "sv":
                Flag = "se";
                break;
            case "no":
                Flag = "no";
                break;
            case "vi":
                Flag = "vn";                    
                break;
            case "en":
            default:
                Flag = "gb";
                break;
        }
    }

    public string Code { get; }
    public string LanguageName { get; }
    public string Flag { get; }
    public bool IsActive { get; }
}
