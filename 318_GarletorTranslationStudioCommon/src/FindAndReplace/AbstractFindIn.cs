using System.Text.RegularExpressions;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// A search of the find and replace dialog in one side of a side-by-side editor (the source or the target, as the
	/// arguments say): each <see cref="FindNext"/> goes on to the next match and tells it through
	/// <see cref="MatchFound"/>.
	/// </summary>
	public abstract class AbstractFindIn
	{
		protected AbstractFindIn(IFindArgs args, GetActiveSideBySideEditor getActiveSideBySideEditor)
		{
			FindArgs = args;
			var editor = getActiveSideBySideEditor();
			FrameworkEditControl = args.Target == FindTarget.Source ? editor.Source : editor.Target;
			FrameworkDocument = FrameworkEditControl.Document;
		}

		/// <summary>
		/// A match was found: the edit control searched and the match's range.
		/// </summary>
		public event MatchFoundHandler MatchFound;

		public IFindArgs FindArgs { get; }

		/// <summary>
		/// The edit control searched.
		/// </summary>
		public IFrameworkEditControl FrameworkEditControl { get; }

		public IFrameworkDocument FrameworkDocument { get; }

		/// <summary>
		/// The last match found, for replacements that refer to its groups.
		/// </summary>
		public Match Match { get; protected set; }

		/// <summary>
		/// The range of the last match found.
		/// </summary>
		public ContentRange MatchRange { get; protected set; }

		/// <summary>
		/// Looks for the next match; false when this step found none (the search may go on until <see cref="Finished"/>).
		/// </summary>
		public abstract bool FindNext();

		/// <summary>
		/// Goes on after a range that was edited (a match replaced).
		/// </summary>
		public abstract void UpdateRangeFrom(ContentRange range);

		/// <summary>
		/// Points the search's ends at the node that took an edited node's place.
		/// </summary>
		public abstract void FixBrokenNode(IAbstractContentNode oldNode, IAbstractContentNode newNode);

		public abstract bool Finished { get; }

		/// <summary>
		/// Whether any match was found.
		/// </summary>
		public abstract bool Found { get; }

		protected void RaiseMatchFoundEvent(ContentRange range)
		{
			MatchFound?.Invoke(FrameworkEditControl, range);
		}

		/// <summary>
		/// The last content node of the container: its end node, or the last content node of its last child.
		/// </summary>
		protected static IAbstractContentNode RecurseToEnd(IAbstractContainerNode container)
		{
			if (container.EndNode != null)
			{
				return container.EndNode;
			}
			IAbstractNode last = null;
			foreach (IAbstractNode child in container)
			{
				last = child;
			}
			return last is IAbstractContainerNode lastContainer ? RecurseToEnd(lastContainer) : last as IAbstractContentNode;
		}
	}
}
