namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A task template a server project template runs.
	/// </summary>
	public class SubTaskTemplate
	{
		public string TaskTemplateIdField { get; set; }
	}
}
