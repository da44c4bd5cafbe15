/*
 * Declares the docking alignment editor view, which can be topologically sorted and disposed.
 * AddAlignmentViewPart gives it a view part for a given session and service.
 */
using Garletor.Desktop.Platform;
using Garletor.Core.PluginFramework.Util;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	[SuppressMessage("ReSharper", "ClassWithVirtualMembersNeverInherited.Global")]
	interface IAlignmentEditorView : IDockingView, ITopologicalSortable, IDisposable
	{
		void AddAlignmentViewPart(IAlignmentSession session, IAlignmentEditorService service);
	}
}
