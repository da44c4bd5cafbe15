namespace Garletor.Verification.Api
{
    /// <summary>
    /// The part of an editor that hosts the controls of message control plug-ins; the editor hands itself to a plug-in
    /// as this when it asks for a control.
    /// </summary>
    public interface IMessageControlContainer
    {
    }
}
