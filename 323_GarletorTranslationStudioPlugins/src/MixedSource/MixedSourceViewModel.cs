using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   /// <summary>
   /// The mixed source view's model: follows the editor's active segment, keeps it (with the source language it is
   /// written in) in <see cref="MixedSourceConfiguration"/> for the file it belongs to, and offers the languages it can be
   /// written in: the document's source language and the project's source languages (kept in the project's settings
   /// under <see cref="MixedSourceProjectSettings.SettingsKey"/>). A language chosen for the segment looks it up again
   /// where the editor can.
   /// </summary>
   public class MixedSourceViewModel : INotifyPropertyChanged
   {
      private readonly IActionService _actionService;
      private readonly IProjectManagementService _pjmService;
      private readonly IEditorService _editorService;
      private ActiveSegmentCondition _activeSegment;

      public MixedSourceViewModel(IActionService actionService, IProjectManagementService pjmService, IEditorService editorService)
      {
         _actionService = actionService;
         _pjmService = pjmService;
         _editorService = editorService;
      }

      private static readonly MixedSourceViewModel WithoutEditor = new MixedSourceViewModel(null, null, null);

      /// <summary>
      /// The shared view model: the one of the mixed source view part in the main window's editor view; while there is
      /// no such view (no main window up), one that has no editor to follow.
      /// </summary>
      public static MixedSourceViewModel Instance
      {
         get
         {
            IView editorView = null;
            StudioPlatform.Studio?.ActiveWindow?.Views.TryGetValue("EditorView", out editorView);
            var part = (editorView as IViewWithParts)?.ViewParts["MixedSourceViewPart"]?.ViewPart;
            return part == null ? WithoutEditor : ((MixedSourceViewPartControl)part.GetControl()).ViewModel;
         }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      public ActiveSegmentInfo ActiveSegment { get; private set; }

      public IList<Language> Languages { get; private set; } = new List<Language>();

      /// <summary>
      /// The active segment's source language; a new one is kept for the segment's file and the segment is looked up
      /// again (when the editor's action to translate it is enabled).
      /// </summary>
      public Language SourceLanguage
      {
         get => ActiveSegment?.SourceLanguage;
         set
         {
            if (ActiveSegment == null || value == null || value.Equals(ActiveSegment.SourceLanguage))
            {
               return;
            }

            ActiveSegment.SourceLanguage = value;
            MixedSourceConfiguration.Current.SetActiveSegmentInfo(ActiveSegment.FileId, ActiveSegment);
            OnPropertyChanged(nameof(SourceLanguage));
            var translate = _actionService.GetAction(nameof(TranslateActiveSegmentAction));
            if (translate.Enabled)
            {
               _actionService.ExecuteAction(translate);
            }
         }
      }

      /// <summary>
      /// Follows the editor's active document and segment; a second call, or one without an editor, does nothing.
      /// </summary>
      public void Initialize()
      {
         if (_activeSegment != null || _editorService == null)
         {
            return;
         }

         _activeSegment = new ActiveSegmentCondition(_editorService);
         _activeSegment.ActiveDocumentViewChanged += (sender, e) => Refresh();
         _activeSegment.ActiveSegmentChanged += (sender, e) => Refresh();
         Refresh();
      }

      /// <summary>
      /// Adds a language to the project's source languages and saves the project's settings.
      /// </summary>
      public void AddSourceLanguage(Language language)
      {
         var project = _activeSegment?.ActiveDocument?.Descriptor.Project;
         if (project == null || Languages.Contains(language))
         {
            return;
         }

         var setting = project.Settings.GetSettingsGroup(MixedSourceProjectSettings.SettingsKey).GetSetting<List<string>>(MixedSourceProjectSettings.SettingsKey);
         setting.Value = (setting.Value ?? new List<string>()).Concat(new[] { language.IsoAbbreviation }).ToList();
         _pjmService.SaveChanges();
         Refresh();
      }

      private void Refresh()
      {
         var document = _activeSegment.ActiveDocument;
         var view = _activeSegment.ActiveView;
         var previous = ActiveSegment;
         ActiveSegment = null;
         Languages = new List<Language>();
         if (document != null)
         {
            Languages.Add(document.Descriptor.SourceLanguage);
            var project = document.Descriptor.Project;
            var codes = project?.Settings.GetSettingsGroup(MixedSourceProjectSettings.SettingsKey).GetSetting<List<string>>(MixedSourceProjectSettings.SettingsKey).Value;
            foreach (var language in (codes ?? new List<string>()).Select(code => new Language(code)).Where(language => !Languages.Contains(language)))
            {
               Languages.Add(language);
            }
         }

         var pair = view != null && view.HasActiveSegment ? document.GetActiveSegmentPair() : null;
         if (pair != null)
         {
            var fileId = document.GetTranslatableFilename(view.ActiveTargetSegment);
            // A segment comes back with the language chosen for it while it stayed the file's active segment.
            var kept = MixedSourceConfiguration.Current.GetSegmentInfo(fileId);
            ActiveSegment = new ActiveSegmentInfo
            {
               FileId = fileId,
               SegmentId = pair.Properties.Id.Id,
               SourceText = TextExtractor.GetPlainText(pair.Source),
               SourceLanguage = kept != null && kept.SegmentId == pair.Properties.Id.Id ? kept.SourceLanguage : Languages[0]
            };
            MixedSourceConfiguration.Current.SetActiveSegmentInfo(fileId, ActiveSegment);
         }
         else if (previous != null)
         {
            MixedSourceConfiguration.Current.SetActiveSegmentInfo(previous.FileId, null);
         }

         OnPropertyChanged(nameof(Languages));
         OnPropertyChanged(nameof(ActiveSegment));
         OnPropertyChanged(nameof(SourceLanguage));
      }

      private void OnPropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
   }
}
