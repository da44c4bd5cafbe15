/*
 * Declares only handler types, for a changed filter definition, for switching match highlighting,
 * and for switching the full-form input model.
 */
using System;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	#region Delegate - FilterChangedHandler

	public delegate void FilterChangedHandler(IFilterDefinition filter);

	#endregion

	#region Delegate - FilterModeChangedHandler

	public delegate void FilterModeChangedHandler(bool highlightMatches);

	#endregion

	#region Delegate - FullFormInputModelChangedHandler

	public delegate void FullFormInputModelChangedHandler(bool fullForm);

	#endregion
}
