namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// Marks the view of a QA checker settings page (a WPF user control bound to the page's view model, or a view
    /// model that stands for its view); the pages of <see cref="QAVerificationSettingsPage{T}"/> keep their view as this.
    /// </summary>
    public interface IQAVerificationView
    {
    }
}
