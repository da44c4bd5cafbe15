namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Base for the bilingual components of a file type: keeps the factories and the message reporter the framework gives it.
    /// </summary>
    public abstract class AbstractBilingualFileTypeComponent : IBilingualFileTypeComponent
    {
        public virtual IDocumentItemFactory ItemFactory { get; set; }

        public virtual IBilingualContentMessageReporter MessageReporter { get; set; }

        /// <summary>
        /// The properties factory of the item factory.
        /// </summary>
        public NativeApi.IPropertiesFactory PropertiesFactory => ItemFactory?.PropertiesFactory;
    }
}
