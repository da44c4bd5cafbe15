namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// Builds an object of one type from an extension of another extension point, e.g. a host
    /// object from an extension declared through a public API. Declare it with
    /// <see cref="ExtensionBuilderAttribute"/>.
    /// </summary>
    public interface IExtensionBuilder
    {
        /// <summary>
        /// Builds the specified extension instance.
        /// </summary>
        /// <param name="extension">The extension to be built.</param>
        /// <param name="defaultInstance">The extension's own instance, or null when none was created.</param>
        /// <param name="arguments">The builder arguments; may be null.</param>
        /// <returns>The built object. If null, the extension is left out of the results.</returns>
        object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments);
    }
}
