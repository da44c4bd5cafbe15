namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// Base of a plug-in's ribbon group; its RibbonGroup and RibbonGroupLayout attributes say
    /// what it is called and where it goes, and actions place themselves in it.
    /// </summary>
    public abstract class AbstractRibbonGroup
    {
    }
}
