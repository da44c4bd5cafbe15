namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// A named layout configuration of a docking view, which <see cref="ViewPartLayoutAttribute.ConfigurationType"/>
    /// names; it needs a public parameterless constructor.
    /// </summary>
    public abstract class AbstractLayoutConfiguration
    {
        public abstract string Id { get; }
    }
}
