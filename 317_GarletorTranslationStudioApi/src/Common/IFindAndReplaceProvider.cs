using System;

namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// Finds and replaces text in the content a view shows, for the find and replace dialog and the find next and find
	/// previous actions. A search started by <see cref="Find"/> goes on with <see cref="FindNext"/> and
	/// <see cref="FindPrevious"/>; <see cref="FindComplete"/> is raised when no further match is found.
	/// </summary>
	public interface IFindAndReplaceProvider
	{
		/// <summary>
		/// A new search was started.
		/// </summary>
		event EventHandler FindStarted;

		/// <summary>
		/// The search found no further match.
		/// </summary>
		event EventHandler<IFindCompleteEventArgs> FindComplete;

		/// <summary>
		/// Whether a search was started that <see cref="FindNext"/> and <see cref="FindPrevious"/> can go on with.
		/// </summary>
		bool CanFindAgain { get; }

		/// <summary>
		/// Starts a new search and selects its first match.
		/// </summary>
		void Find(IFindArgs args);

		void FindNext();

		void FindPrevious();

		/// <summary>
		/// Replaces the match that is selected with the replacement.
		/// </summary>
		void Replace(IReplaceEventArgs args);

		/// <summary>
		/// Replaces every match of the search in its scope with the replacement, and returns how many were replaced.
		/// </summary>
		int ReplaceAll(IFindArgs findArgs, IReplaceEventArgs args);

		/// <summary>
		/// Forgets the search, so that the next one starts anew.
		/// </summary>
		void Reset();
	}
}
