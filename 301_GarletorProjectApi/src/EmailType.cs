namespace Garletor.ProjectApi
{
    /// <summary>
    /// How e-mail is sent to a user.
    /// </summary>
    public enum EmailType
    {
        None,
        Smtp,
        MicrosoftExchange,
        ManualTask
    }
}
