namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class NamespaceDoc
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
