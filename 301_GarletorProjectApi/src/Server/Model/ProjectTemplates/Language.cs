namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// A language of a termbase, by code and name.
	/// </summary>
	public class Language
	{
		public string Code { get; set; }

		public string Name { get; set; }
	}
}
