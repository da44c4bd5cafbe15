/*
 * One element of a path: id, location, name and whether it has a parent.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class PathPart
	{
		public string Id { get; set; }
		public string Location { get; set; }
		public string Name { get; set; }
		public bool? HasParent { get; set; }
	}
}
