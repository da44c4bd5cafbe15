using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Settings;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Translation units shown in the side-by-side editor: a paragraph (its segment pair numbered 1) for each unit,
	/// its source on the left and its target on the right, a row each. The active row is the current unit; the
	/// side with the focus its component.
	/// </summary>
	public abstract class AbstractTranslationMemoryControl<T> : UserControl, ITranslationMemoryControl<T>, IInternalUIControl
		where T : class, ITranslationUnitItem
	{
		protected readonly SideBySideEditor _editor;
		private ParagraphTuMap<T> _map = new ParagraphTuMap<T>();
		private List<T> _translationUnits = new List<T>();
		private int _currentIndex = -1;
		private bool _columnsAdded;
		private bool _isReadOnly;
		private bool _updatingCurrent;
		private TranslationUnitComponent _component = TranslationUnitComponent.TargetSegment;

		protected AbstractTranslationMemoryControl()
		{
			var settings = GlobalServices.UserSettingsService.UserSettings;
			_editor = new SideBySideEditor(UserSettingsHelper.GetDisplaySettings(settings).EditorEditControlDisplaySettings,
				GetSourceFontSizeSettings(), GetTargetFontSizeSettings(),
				settings.GetSettingsGroup<LanguageFontSettings>("LanguageFontSettings").LanguageFonts)
			{
				Dock = DockStyle.Fill
			};
			Controls.Add(_editor);
			_editor.Source.ActiveRowChanged += EditControl_ActiveRowChanged;
			_editor.Target.ActiveRowChanged += EditControl_ActiveRowChanged;
			_editor.FocusedControlChanged += Editor_FocusedControlChanged;
			_editor.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
			CopyActionHandler = new TranslationMemoryControlCopyActionHandler<T>(this);
		}

		public event EventHandler CurrentTranslationUnitChanged;

		public event EventHandler CurrentTranslationUnitComponentChanged;

		public event EventHandler SelectionChanged;

		/// <summary>
		/// The match repair tooltips of the target's content, when the control shows them.
		/// </summary>
		public abstract Func<IAbstractContentNode, string> GetMatchRepairToolTipContent { get; set; }

		public SideBySideEditor SideBySideEditor => _editor;

		public IList<T> TranslationUnits => _translationUnits;

		public T CurrentTranslationUnit => _currentIndex < 0 ? null : _translationUnits[_currentIndex];

		public int CurrentTranslationUnitIndex
		{
			get => _currentIndex;
			set => UpdateCurrentTranslationUnit(value);
		}

		public TranslationUnitComponent CurrentTranslationUnitComponent => CurrentTranslationUnit == null ? TranslationUnitComponent.None : _component;

		/// <summary>
		/// The units of the rows selected in the grid; the current unit when none is.
		/// </summary>
		public IList<T> SelectedTranslationUnits
		{
			get
			{
				List<T> selected = _editor.Target.Rows.Where(row => row.Selected).Select(GetTranslationUnit).Where(tu => tu != null).ToList();
				if (selected.Count == 0 && CurrentTranslationUnit != null)
				{
					selected.Add(CurrentTranslationUnit);
				}
				return selected;
			}
		}

		public virtual bool IsReadOnly
		{
			get => _isReadOnly;
			set
			{
				_isReadOnly = value;
				_editor.Source.IsReadOnly = value;
				_editor.Target.IsReadOnly = value;
			}
		}

		public IRetargetableActionHandler CopyActionHandler { get; }

		/// <summary>
		/// The editor preferences the units were last shown with.
		/// </summary>
		protected IEditorPreferences EditorPreferences { get; private set; }

		public void SetTranslationUnits(IList<T> translationUnits, IEditorPreferences editorPreferences)
		{
			ShowTranslationUnits(translationUnits, editorPreferences);
		}

		/// <summary>
		/// The unit the row shows, or null for a row without one.
		/// </summary>
		public T GetTranslationUnit(IRowInfo row)
		{
			IParagraphUnit paragraphUnit = row?.ParagraphContainer?.ParagraphUnit;
			return paragraphUnit == null ? null : _map.GetCorresponding(paragraphUnit);
		}

		/// <summary>
		/// The target's row of the unit (null when it is not shown); units have no description row here.
		/// </summary>
		public void GetRow(T tu, out IRowInfo row, out IRowInfo descriptionRow)
		{
			IParagraphUnit paragraphUnit = tu == null ? null : _map.GetCorresponding(tu);
			row = paragraphUnit == null ? null : _editor.Target.Rows.FirstOrDefault(r => r.ParagraphContainer?.ParagraphUnit == paragraphUnit);
			descriptionRow = null;
		}

		/// <summary>
		/// The unit whose segments the paragraph unit holds in the document shown.
		/// </summary>
		protected T GetTranslationUnit(IParagraphUnit paragraphUnit)
		{
			return _map.GetCorresponding(paragraphUnit);
		}

		/// <summary>
		/// The paragraph unit that holds the unit's segments in the document shown.
		/// </summary>
		protected IParagraphUnit GetParagraphUnit(T tu)
		{
			return _map.GetCorresponding(tu);
		}

		public bool CanCopy => CurrentTranslationUnit != null;

		/// <summary>
		/// Copies the selection of the side with the focus, or the current unit's segment of that side when nothing
		/// is selected.
		/// </summary>
		public void Copy()
		{
			FrameworkEditControl control = _component == TranslationUnitComponent.SourceSegment ? _editor.Source : _editor.Target;
			string text = null;
			if (!control.Selection.IsEmpty)
			{
				var selection = new ContentRange(control.Selection);
				selection.Normalize();
				text = Editing.FilterFrameworkUtilities.GetTextFromRange(selection);
			}
			if (string.IsNullOrEmpty(text) && CurrentTranslationUnit != null)
			{
				text = (_component == TranslationUnitComponent.SourceSegment ? GetDisplaySourceSegment(CurrentTranslationUnit) : GetDisplayTargetSegment(CurrentTranslationUnit))?.ToPlain();
			}
			if (!string.IsNullOrEmpty(text))
			{
				Clipboard.SetText(text);
			}
		}

		/// <summary>
		/// Shows the units, a paragraph each, the first current; null shows none. The info columns are added the
		/// first time units are shown.
		/// </summary>
		protected virtual void ShowTranslationUnits(IList<T> tus, IEditorPreferences editorPreferences)
		{
			ClearPreviousTUsMapping();
			EditorPreferences = editorPreferences;
			if (tus == null)
			{
				UpdateCurrentTranslationUnit(-1);
				return;
			}
			if (!_columnsAdded)
			{
				AddTranslationUnitInfoColumns(editorPreferences);
				_columnsAdded = true;
			}
			var document = new BilingualDocument();
			IDocumentItemFactory factory = document.ItemFactory;
			IDocumentProperties documentProperties = factory.CreateDocumentProperties();
			if (tus.Count > 0)
			{
				documentProperties.SourceLanguage = new Language(GetDisplaySourceSegment(tus[0]).Culture);
				documentProperties.TargetLanguage = new Language(GetDisplayTargetSegment(tus[0]).Culture);
			}
			IBilingualDocumentWriter writer = document.ContentInput.Writer;
			writer.Initialize(documentProperties);
			writer.SetFileProperties(factory.CreateFileProperties());
			foreach (T tu in tus)
			{
				IParagraphUnit paragraphUnit = factory.CreateParagraphUnit(LockTypeFlags.Unlocked);
				ISegmentPairProperties pairProperties = factory.CreateSegmentPairProperties();
				pairProperties.Id = new SegmentId(1);
				paragraphUnit.Source.Add(CreateMarkupSegment(tu, GetDisplaySourceSegment(tu), pairProperties, factory, true));
				paragraphUnit.Target.Add(CreateMarkupSegment(tu, GetDisplayTargetSegment(tu), pairProperties, factory, false));
				_map.AddMapping(tu, paragraphUnit);
				_translationUnits.Add(tu);
				writer.ProcessParagraphUnit(paragraphUnit);
			}
			writer.FileComplete();
			writer.Complete();
			_editor.SetDocument(document, true);
			_editor.Target.ToolTipContentDelegate = GetMatchRepairToolTipContent;
			MarkupSegmentContainerNodes(_editor.Source, true);
			MarkupSegmentContainerNodes(_editor.Target, false);
			_currentIndex = -1;
			UpdateCurrentTranslationUnit(tus.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// Forgets the units shown and their paragraphs.
		/// </summary>
		protected void ClearPreviousTUsMapping()
		{
			_map = new ParagraphTuMap<T>();
			_translationUnits = new List<T>();
			_currentIndex = -1;
		}

		/// <summary>
		/// Makes the unit at the index current (its row the active one); -1 or an index out of range leaves none.
		/// </summary>
		protected void UpdateCurrentTranslationUnit(int index)
		{
			_currentIndex = index >= 0 && index < _translationUnits.Count ? index : -1;
			if (_currentIndex >= 0)
			{
				GetRow(_translationUnits[_currentIndex], out IRowInfo row, out IRowInfo descriptionRow);
				int rowIndex = row == null ? -1 : _editor.Target.Rows.IndexOf(row);
				if (rowIndex >= 0 && _editor.Target.ActiveRow != row)
				{
					_updatingCurrent = true;
					try
					{
						_editor.ActiveRowNumber = rowIndex;
					}
					finally
					{
						_updatingCurrent = false;
					}
				}
			}
			CurrentTranslationUnitChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual Segment GetDisplaySourceSegment(T tu)
		{
			return tu.DisplayTranslationUnit.SourceSegment;
		}

		protected virtual Segment GetDisplayTargetSegment(T tu)
		{
			return tu.DisplayTranslationUnit.TargetSegment;
		}

		/// <summary>
		/// Adds the columns that tell about each row's unit (its structure context, when editor preferences are given).
		/// </summary>
		protected virtual void AddTranslationUnitInfoColumns(IEditorPreferences editorPreferences)
		{
			if (editorPreferences != null)
			{
				_editor.Source.AddColumn(new TranslationUnitContextColumn<T>(this, editorPreferences), CustomColumnLocation.LeftOfContent);
			}
		}

		protected abstract ITranslationProviderLanguageDirection GetTranslationProviderLanguageDirection(T tu);

		/// <summary>
		/// Marks up a segment of the unit made for the document, before it is shown.
		/// </summary>
		protected abstract void DoMarkupSegment(T tu, Segment segment, ISegment markupDataSegment, IDocumentItemFactory itemFactory, bool isSource);

		/// <summary>
		/// Marks up the segment of the unit as the editor shows it.
		/// </summary>
		protected abstract void DoMarkupSegmentContainerNode(T tu, Segment linguaSegment, ISegmentContainerNode segmentContainerNode, IFrameworkEditControl segmentControl, bool isSource);

		protected abstract EditControlFontSizeSettings GetSourceFontSizeSettings();

		protected abstract EditControlFontSizeSettings GetTargetFontSizeSettings();

		/// <summary>
		/// The segment's text and tags as document content: a start and its end tag a tag pair around what they hold,
		/// any other tag a placeholder.
		/// </summary>
		protected ISegment CreateMarkupSegment(T tu, Segment segment, ISegmentPairProperties pairProperties, IDocumentItemFactory factory, bool isSource)
		{
			ISegment markupSegment = factory.CreateSegment(pairProperties);
			var containers = new Stack<IAbstractMarkupDataContainer>();
			containers.Push(markupSegment);
			foreach (SegmentElement element in segment?.Elements ?? new List<SegmentElement>())
			{
				if (element is Text text)
				{
					containers.Peek().Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(text.Value)));
				}
				else if (element is Tag tag)
				{
					string id = string.IsNullOrEmpty(tag.TagID) ? tag.Anchor.ToString() : tag.TagID;
					if (tag.Type == TagType.Start)
					{
						IStartTagProperties start = factory.PropertiesFactory.CreateStartTagProperties("<" + id + ">");
						IEndTagProperties end = factory.PropertiesFactory.CreateEndTagProperties("</" + id + ">");
						start.TagId = new TagId(id);
						ITagPair tagPair = factory.CreateTagPair(start, end);
						containers.Peek().Add(tagPair);
						containers.Push(tagPair);
					}
					else if (tag.Type == TagType.End && containers.Count > 1)
					{
						containers.Pop();
					}
					else if (tag.Type != TagType.End)
					{
						IPlaceholderTagProperties placeholder = factory.PropertiesFactory.CreatePlaceholderTagProperties("<" + id + "/>");
						placeholder.TagId = new TagId(id);
						placeholder.TextEquivalent = tag.TextEquivalent;
						containers.Peek().Add(factory.CreatePlaceholderTag(placeholder));
					}
				}
			}
			DoMarkupSegment(tu, segment, markupSegment, factory, isSource);
			return markupSegment;
		}

		private void MarkupSegmentContainerNodes(FrameworkEditControl control, bool isSource)
		{
			foreach (IRowInfo row in control.Rows)
			{
				T tu = GetTranslationUnit(row);
				if (tu != null && row.SegmentContainer != null)
				{
					DoMarkupSegmentContainerNode(tu, isSource ? GetDisplaySourceSegment(tu) : GetDisplayTargetSegment(tu), row.SegmentContainer, control, isSource);
				}
			}
		}

		private void EditControl_ActiveRowChanged(object sender, ActiveRowChangedEventArgs e)
		{
			if (_updatingCurrent)
			{
				return;
			}
			int index = _translationUnits.IndexOf(GetTranslationUnit(((IFrameworkEditControl)sender).ActiveRow));
			if (index != _currentIndex)
			{
				_currentIndex = index;
				CurrentTranslationUnitChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private void Editor_FocusedControlChanged(object sender, FocusedControlChangedEventArgs e)
		{
			IFrameworkEditControl focused = _editor.FocusedControl;
			if (focused == null)
			{
				return;
			}
			TranslationUnitComponent component = focused == _editor.Source ? TranslationUnitComponent.SourceSegment : TranslationUnitComponent.TargetSegment;
			if (component != _component)
			{
				_component = component;
				CurrentTranslationUnitComponentChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
