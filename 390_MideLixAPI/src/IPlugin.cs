namespace MideLix.API
{
    /// <summary>
    /// The entry class of an add-on package: the host creates it from the package's entry assembly,
    /// initializes it and lets it register its types.
    /// </summary>
    public interface IPlugin
    {
        void Initialize();

        void RegisterTypes(IContainer container);
    }
}
