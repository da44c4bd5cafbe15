namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// The control a terminology viewer shows; the host places the object itself.
    /// </summary>
    public interface ITermsView
    {
    }
}
