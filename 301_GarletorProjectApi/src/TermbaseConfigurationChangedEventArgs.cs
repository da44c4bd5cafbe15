/*
 * Event data carrying a project's termbase configuration from before and after a change. Both are
 * fixed at construction and exposed read-only, so handlers can compare the two.
 */
using System;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi
{
	public class TermbaseConfigurationChangedEventArgs : EventArgs
	{
		private readonly IProjectTermbaseConfiguration _oldTermbaseConfiguration;
		private readonly IProjectTermbaseConfiguration _newTermbaseConfiguration;

		/// <summary>
		/// Stores both references as given, with no null check on either.
		/// </summary>
		public TermbaseConfigurationChangedEventArgs(
			IProjectTermbaseConfiguration oldTermbaseConfiguration,
			IProjectTermbaseConfiguration newTermbaseConfiguration)
		{
			this._oldTermbaseConfiguration = oldTermbaseConfiguration;
			this._newTermbaseConfiguration = newTermbaseConfiguration;
		}

		public IProjectTermbaseConfiguration OldTermbaseConfiguration => _oldTermbaseConfiguration;

		public IProjectTermbaseConfiguration NewTermbaseConfiguration => _newTermbaseConfiguration;
	}
}
