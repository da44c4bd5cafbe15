// Stand-in for Localization.Xliff.OM.Core.ContainerResource (XLIFF 2.0 object model): a segment or ignorable of a
// unit, with its source and target.
namespace Localization.Xliff.OM.Core
{
	public abstract class ContainerResource : XliffElement, IIdentifiable
	{
		protected ContainerResource()
		{
		}

		protected ContainerResource(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		public Source Source { get; set; } = new Source();

		/// <summary>
		/// Null when there is no target yet.
		/// </summary>
		public Target Target { get; set; }
	}
}
