/*
 * Bindable description of one selectable language, holding its display name, image, LanguageCode
 * and an active flag; it has no JSON loading, and getImage simply returns Image.
 */
using QuaroRix.Data;
using SQLite;

namespace QuaroRix.Sql;

public class languageItem : BindableBase
{
    private string _Language;
    public string Language { get => _Language; set => SetProperty(ref _Language, value); }

    private string _Image;
    public string Image { get => _Image; set => SetProperty(ref _Image, value); }

    private LanguageCode _LangId;
    public LanguageCode LangId { get => _LangId; set => SetProperty(ref _LangId, value); }

    private bool _IsActive;
    public bool IsActive { get => _IsActive; set => SetProperty(ref _IsActive, value); }

    public string getImage()
    {
        return Image;
    }
}
