/*
 * Wraps an alignment editor view part as a view part reference whose name is the align file's
 * name, plus a trailing '*' while the session document is dirty, and whose description is the full
 * file path. The constructor builds the title once, then subscribes to two events. A dirty-state
 * change only re-marks the current name. A path change rebuilds both name and description from the
 * new path.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.AlignmentEditor
{
	public interface IAlignmentEditorViewPartReference : IViewPartReference
	{
		IAlignmentEditorViewPart AlignmentEditorViewPart { get; }
	}

	internal sealed class AlignmentEditorViewPartReference : AbstractViewPartReference, IAlignmentEditorViewPartReference
	{
		private const char IsDirtyChar = '*';
		private readonly IAlignmentEditorViewPart _viewPart;

		public AlignmentEditorViewPartReference(IAlignmentEditorViewPart viewPart)
			: base(viewPart.AlignmentSession.GarletorAlignFilePath)
		{
			Icon = ImageResources.AlignmentIcon;
			_viewPart = viewPart;
			SetTitle();
			_viewPart.IsDirtyChanged += ViewPartOnIsDirtyChanged;
			_viewPart.AlignmentSession.GarletorAlignFilePathChanged += AlignmentSessionGarletorAlignFilePathChanged;
		}

		public override bool IsInitialized
		{
			get { return AlignmentEditorViewPart != null && AlignmentEditorViewPart.IsInitialized; }
		}

		public override IViewPart ViewPart
		{
			get { return _viewPart; }
		}

		public IAlignmentEditorViewPart AlignmentEditorViewPart
		{
			get { return _viewPart; }
		}

		private void SetTitle()
		{
			Name = GetViewPartTitle(Path.GetFileName(_viewPart.AlignmentSession.GarletorAlignFilePath), _viewPart.AlignmentSession.Document.IsDirty);
			Description = _viewPart.AlignmentSession.GarletorAlignFilePath;
		}

		private void ViewPartOnIsDirtyChanged(object sender, EventArgs eventArgs)
		{
			// Reuses the current Name instead of re-reading the path, so only the dirty marker
			// changes.
			SetTitle(Name, _viewPart.AlignmentSession.Document.IsDirty);
		}

		private void SetTitle(string name, bool isDirty)
		{
			Name = GetViewPartTitle(name, isDirty);
		}

		private static string GetViewPartTitle(string name, bool isDirty)
		{
			var title = string.Empty;
			if (!string.IsNullOrWhiteSpace(name))
			{
				// Trailing asterisks are trimmed before one is appended, so toggling never stacks
				// markers: "a.sdlalign*" becomes "a.sdlalign" when clean. A null or whitespace
				// name yields an empty title.
				title = name.TrimEnd(IsDirtyChar) + (isDirty ? IsDirtyChar.ToString(CultureInfo.InvariantCulture) : string.Empty);
			}
			return title;
		}

		private void AlignmentSessionGarletorAlignFilePathChanged(object sender, EventArgs e)
		{
			SetTitle();
		}
	}
}
