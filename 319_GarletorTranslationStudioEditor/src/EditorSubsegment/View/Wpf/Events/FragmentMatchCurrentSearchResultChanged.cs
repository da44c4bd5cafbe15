/*
 * Declares an empty class with no members, so an instance carries no data beyond its type.
 */
namespace Garletor.TranslationStudio.Editor.EditorSubsegment.View.Wpf.Events
{
    public class FragmentMatchCurrentSearchResultChanged
    {
    }
}
