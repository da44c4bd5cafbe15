/*
 * Registers a panel for the editor view and builds its control lazily. The metadata gives the
 * panel's title, icon and docking layout, and names MixedSourceViewPart as the type to create.
 * That view part keeps the action, project and editor services it is given and hands them to a
 * view model on the first request.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
   internal class MixedSourceViewPartMetadata : IViewPartMetadata
   {
      public string Id => "MixedSourceViewPart";

      public string Title { get; set; } = StringResources.MixedSourceViewPart_Name;

      public string Description { get; set; } = StringResources.MixedSourceViewPart_Description;

      public Icon Icon { get; set; } = ImageResources.mixedsource;

      /// <summary>
      /// There is one layout: a tabbed group docked at the bottom, unpinned and 230 high, with the
      /// asterisk target configuration id passed as given.
      /// </summary>
      public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
      {
         new DockingViewPartLayoutInfo
         {
            PreferredGroupStyle = DockingGroupStyle.TabGroup,
            PreferredLocation = DockedLocation.DockedBottom,
            Pinned = false,
            TargetConfigurationId = "*",
            PreferredHeight = 230
         }
      };

      public string TargetViewId => "EditorView";

      public string TargetViewName => Garletor.Desktop.Platform.StringResources.EditorView_Name;

      public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.None;

      public System.Type ViewPartType => typeof(MixedSourceViewPart);
   }

   internal class MixedSourceViewPart : AbstractViewPart
   {
      private readonly IActionService _actionService;
      private readonly IProjectManagementService _pjmService;
      private readonly IEditorService _editorService;
      private MixedSourceViewPartControl _control;

      public MixedSourceViewPart(IActionService actionService, IProjectManagementService pjmService, IEditorService editorService)
      {
         _actionService = actionService;
         _pjmService = pjmService;
         _editorService = editorService;
      }

      public override IInternalUIControl GetControl()
      {
         // The control, its view model and the Initialize call are created only on the first
         // request. Later calls return the same control, so the view model is never rebuilt.
         if (_control == null)
         {
            _control = new MixedSourceViewPartControl();
            var viewModel = new MixedSourceViewModel(_actionService, _pjmService, _editorService);
            // The view model is initialized before it is attached to the control.
            viewModel.Initialize();
            _control.ViewModel = viewModel;
         }

         return _control;
      }
   }
}
