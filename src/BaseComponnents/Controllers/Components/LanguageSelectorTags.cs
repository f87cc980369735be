/*
 * Tag values the language selector turns into view names, e.g. Flags selects
 * LanguageSelector/Flags.cshtml.
 */
namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components;

public static class LanguageSelectorTags
{
    public const string Default = "Default";
    public const string Flags = "Flags";
    public const string Dropdownlist = "Dropdownlist";
    public const string HeaderDropdownlist = "HeaderDropdownlist";
}
