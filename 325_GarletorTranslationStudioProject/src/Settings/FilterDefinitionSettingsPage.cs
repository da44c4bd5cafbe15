/*
 * Lazily builds an editor control for one file type definition and its profile, connects it to the
 * file type manager and to every definition held by the parent administrator category, and copies
 * name, icon and description changes from the control onto this page's category node before
 * raising them again. Save stores the control's state and then applies the profile to the
 * definition. Save and ValidateInput use the control that GetControl creates, so GetControl must
 * run first.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings;

[SupportFilePreview]
public class FilterDefinitionSettingsPage : AbstractFilterAdministratorSettingsPage, IDisposable
{
    private FilterDefinitionSettingsPageControl _control;

    /// <summary>
    /// Set while GetControl builds a new control and cleared before it returns; while it is set,
    /// ValidateInput skips validating the half-configured control.
    /// </summary>
    private bool _justInitialized;

    public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem { get; set; }

    /// <summary>
    /// Since it remembers the per file type settings within the studio then the reset is not applicable.
    /// </summary>
    public override bool HasDefaultSettings => false;
    
    public event EventHandler<FileTypeInformationEventArgs> FileTypeInformationUpdated;

    public override object GetControl()
    {
        // The control is built and configured once; later calls return the same instance.
        if (_control == null)
        {
            _control = new FilterDefinitionSettingsPageControl();
            _justInitialized = true;
            _control.FileTypeDefinition = FileTypeDefinitionProfileItem.FileTypeDefinition;
            _control.FileTypeProfile = FileTypeDefinitionProfileItem.Profile;
            //The FileTypeDefinitionProfileItem will be shared with the FilterDefinitionSettingsPageControl from Studio
            _control.FileTypeDefinitionProfileItem = FileTypeDefinitionProfileItem;

            // The site's category is a reference whose parent's page category is the administrator
            // category, which supplies the file type manager and all definition/profile items.
            var administratorSettingsCategory =
                ((FilterDefinitionSettingsCategoryReference)Site.Category).Parent.SettingsPageCategory as
                    FilterAdministratorSettingsCategory;
            _control.FileTypeManager = administratorSettingsCategory.GetFileTypeManager();
			
            // Holds the definitions of all file types, this one included.
            var allFileTypes = new List<IFileTypeDefinition>();
            foreach (var item in administratorSettingsCategory.FileTypeDefinitionProfileItemList)
            {
                allFileTypes.Add(item.FileTypeDefinition);
            }
            _control.FileTypeDefinitionList = allFileTypes;
            _control.MissingStandardFileTypes = this.FilterAdministratorSettingsCategory.MissingStandardFileTypeDefinitions;

            // Subscribed only when the control is created, so repeated GetControl calls never
            // attach the handler twice.
            _control.FileTypeInformationUpdated += _Control_FileTypeInformationUpdated;
        }
        _justInitialized = false;
        return _control;
    }

    public override void ResetToDefaults()
    {
    }

    public override void Save()
    {
        _control.Save();

        // The profile is applied only when both the item and its profile exist.
        if (FileTypeDefinitionProfileItem != null && FileTypeDefinitionProfileItem.Profile != null)
        {
            FileTypeProfile.ApplyProfile(FileTypeDefinitionProfileItem.FileTypeDefinition, FileTypeDefinitionProfileItem.Profile);
        }
    }

    private void _Control_FileTypeInformationUpdated(object sender, FileTypeInformationEventArgs e)
    {
        var icon = e.Icon;
        // An empty or invalid icon falls back to the no_icon resource; otherwise a 16x16 image is
        // taken from the descriptor.
        if (icon.IsEmpty || !icon.IsValid)
        {
            var hicon = ImageResources.no_icon.GetHicon();
            var ico = System.Drawing.Icon.FromHandle(hicon);
            ((FilterDefinitionSettingsCategoryReference)Site.Category).Icon = ico;
        }
        else
        {
            ((FilterDefinitionSettingsCategoryReference)Site.Category).Icon = icon.GetIcon(new System.Drawing.Size(16, 16));
        }
        ((FilterDefinitionSettingsCategoryReference)Site.Category).Name = e.FileTypeName;
        // A null description is stored on the category as an empty string, but the event raised
        // below passes the original value, which may be null.
        if (e.Description != null)
        {
            ((FilterDefinitionSettingsCategoryReference)Site.Category).Description = e.Description;
        }
        else
        {
            ((FilterDefinitionSettingsCategoryReference)Site.Category).Description = string.Empty;
        }

        RaiseFileTypeInformationUpdatedEvent(e.Icon, e.FileTypeName, e.Description);
    }

    public override bool ValidateInput()
    {
        if (_justInitialized)
        {
            return true;
        }

        return _control.ValidateInput();
    }

    private void RaiseFileTypeInformationUpdatedEvent(IconDescriptor icon, string fileTypeName, string description)
    {
        FileTypeInformationUpdated?.Invoke(this, new FileTypeInformationEventArgs(icon, fileTypeName, description));
    }

    public override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes and clears the control whatever the flag says; a later GetControl call would build
    /// a new one.
    /// </summary>
    public virtual void Dispose(bool disposing)
    {
        if (_control != null)
        {
            _control.Dispose();
            _control = null;
        }
    }
}
