namespace Garletor.TellMe.ProviderApi
{
    /// <summary>
    /// A source of "tell me" actions, found through <see cref="TellMeProviderAttribute"/>.
    /// </summary>
    public interface ITellMeProvider
    {
        string Name { get; }

        AbstractTellMeAction[] ProviderActions { get; }
    }
}
