/*
 * Shows a translation memory's field definitions in a WPF view hosted inside a WinForms wizard
 * page, and saves edits back to the memory. GetControl builds the view once, decides whether it is
 * read-only, and calls ResetToDefaults to load the fields. ValidateInput re-reads a server-based
 * memory's fields to detect concurrent changes and lets the user confirm before continuing. Save
 * writes either a fields template or the edited field list, then persists the memory. GetControl
 * must run before ResetToDefaults, ValidateInput or Save, since they all use _fieldsView.
 */
using System;
using System.Linq;
using System.Windows.Forms.Integration;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{ 
    public class FieldsPage : AbstractTranslationMemorySettingsPage
    {
        /// <summary>
        /// Both fields are set together on the first GetControl call; Dispose resets only _control,
        /// so _fieldsView keeps its reference.
        /// </summary>
        private WinFormWizardPageHostControl _control;
        private FieldsView _fieldsView;
		
		public override object GetControl()
        {
            if (_control == null)
            {
                _fieldsView = new FieldsView();

                _control = new WinFormWizardPageHostControl(new ElementHost
                {
                    Child = _fieldsView
                });

                var translationProviderService = GlobalServices.Context.GetService<ITranslationProviderService>();
                var hasPermission = TranslationMemoryUtil.HasPermission(
                    TranslationMemory,
                    translationProviderService.TranslationProviderCredentialStore,
                    "tm.edit",
                    false);

                // A read-only context or a missing "tm.edit" permission locks the view without a
                // message; only the open-sessions case adds the explanatory message.
                if (Context.ReadOnly || !hasPermission)
                {
                    _fieldsView.ReadOnly = true;
                }
				else if(Context.TranslationMemoryManagementObject.HasOpenSessions())
				{
                    _fieldsView.ReadOnly = true;
                    _fieldsView.ReadOnlyMessage = StringResources.FieldsAndSettingsPage_FieldsReadOnlyMessage;
				}

                // Loads the fields into the newly created view, which is why it runs after
                // _fieldsView is assigned.
                ResetToDefaults();
            }

            return _control;
        }

		public override void ResetToDefaults()
        {
            _fieldsView.SettingsMode = true;

            // Server-based memories also give the view their server and current fields template,
            // which Save later compares against.
            if(TranslationMemory is ServerBasedTranslationMemory)
            {
                var serverBasedTm = TranslationMemory as ServerBasedTranslationMemory;
                _fieldsView.TranslationProviderServer = serverBasedTm.TranslationProviderServer;
                _fieldsView.FieldsTemplate = serverBasedTm.FieldsTemplate;
            }

            // Each definition is cast to FieldDefinition, so an element of another type throws
            // InvalidCastException here.
            _fieldsView.Fields = TranslationMemory.FieldDefinitions.Select(field => (FieldDefinition)field).ToList();
        }

		public override bool ValidateInput()
		{
			if(_fieldsView.ValidateInput())
			{
				if (TranslationMemory is ServerBasedTranslationMemory)
				{
					var tmEditorControl = TranslationMemory as ServerBasedTranslationMemory;

					try
					{
						var hasConflict = false;
						// Fetches a fresh copy of the memory's fields from the server to compare
						// against what the view was loaded with.
						ServerBasedTranslationMemory sbTm = tmEditorControl.TranslationProviderServer.GetTranslationMemory(tmEditorControl.Id, LanguagePlatform.TranslationMemoryApi.TranslationMemoryProperties.Fields);

                        // Fields added in this session are ignored, so only definitions that
                        // already existed are compared; for example, 3 existing local fields
                        // against 4 on the server count as a conflict.
                        var localFields = _fieldsView.Fields.Where(field => !field.IsNewObject).ToList();
						if(localFields.Any())
						{
                            if(sbTm != null && sbTm.FieldDefinitions.Count != localFields.Count)
                            {
                                hasConflict = true;
							}
                            else
                            {
                                foreach (var localField in localFields)
                                {
                                    // Each existing local field must be found on the server by Id
                                    // with the same name, so a field renamed elsewhere also counts
                                    // as a conflict.
                                    var seField = sbTm.FieldDefinitions.Lookup(localField.Id);
                                    if (seField == null || seField.Name != localField.Name)
                                    {
                                        hasConflict = true;
                                        break;
                                    }
                                }
                            }
                        }

						if(hasConflict)
						{
							// Answering No fails validation so the page stays open; Yes continues
							// and later overwrites the server's state.
							if(Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowYesNoWarning(StringResources.FieldsAndSettingsPage_ConcurrencyConflictMessage) == Buttons.No)
								return false;
						}
                    }
					catch (Exception exception)
					{
						// Any error during the check is reported and blocks validation instead of
						// propagating.
						GlobalServices.ExceptionHandlingService.HandleException(exception);
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public override void Save()
        {
            // Tracks whether the edited field list is copied into the memory's definitions; it
            // becomes false whenever a template is kept or newly assigned.
            bool saveCommon = true;
            _fieldsView.ApplyChanges();

            if (TranslationMemory is ServerBasedTranslationMemory)
            {
                var tmEditorControl = TranslationMemory as ServerBasedTranslationMemory;

                // If the memory had a template and the view still has one, it is replaced only
                // when the names differ and the field list is not copied. If the view cleared it,
                // the template is dropped and the definitions are cleared, and the view's fields
                // are then written below.
                if (tmEditorControl.FieldsTemplate != null)
                {
                    if (_fieldsView.FieldsTemplate != null)
                    {
						if (tmEditorControl.FieldsTemplate.Name != _fieldsView.FieldsTemplate.Name)
						{
							tmEditorControl.FieldsTemplate = _fieldsView.FieldsTemplate;
						}
                        saveCommon = false;
                    }
                    else
                    {
                        tmEditorControl.FieldsTemplate = null;
                        tmEditorControl.FieldDefinitions.Clear();
                    }
                }
                else
                {
                    if (_fieldsView.FieldsTemplate != null)
                    {
                        tmEditorControl.FieldsTemplate = _fieldsView.FieldsTemplate;
                        saveCommon = false;
                    }
                }
            }

            if (saveCommon)
            {
				// Applies the view's field list to the memory's own definition collection before
				// the save.
				var fieldDefinitionUpdater = new FieldDefinitionUpdater(TranslationMemory.FieldDefinitions);
				fieldDefinitionUpdater.Update(_fieldsView.Fields);
            }

            TranslationMemory.Save();

            // File-based memories are refreshed after saving.
            if (TranslationMemory is FileBasedTranslationMemory)
            {
                var localTm = TranslationMemory as FileBasedTranslationMemory;
                localTm.Refresh();
            }
		}

		public override void Dispose()
        {

            // The null check and reset make a second Dispose call do nothing.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
