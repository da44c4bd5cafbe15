namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Defines contextual information for an ActionInfo element
	/// </summary>
	public interface IActionContext
	{
		/// <summary>
		/// Used to define the actions's preferred representation
		/// </summary>
		Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; }

		/// <summary>
		/// When specified, the action will be restricted to targeting this
		/// IntegrationController (such as EditAction contexts)
		/// </summary>
		string TargetCommandBarSiteId { get; }
	}
}
