namespace Narwhal.Fe.InfrastructureMvc.Business.LanguageSupport;

/// <summary>
/// Bound from the LanguageSettings section; two-letter codes, the first one the default.
/// </summary>
public class LanguageSettings
{
    public string[] SupportedLanguages { get; set; }
}
