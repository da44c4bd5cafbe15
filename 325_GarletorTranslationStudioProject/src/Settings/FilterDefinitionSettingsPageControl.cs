/*
 * Edits a file type's name, description and file dialog wildcard expression in three text boxes,
 * checks the name, and writes changes into the file type's profile. The FileTypeDefinition setter
 * fills the boxes from the definition's information. Save does not validate, so ValidateInput has
 * to come first. Save compares the boxes against that same information, writes only when something
 * differs, and raises FileTypeInformationUpdated with the new name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Edits the name, description and file dialog wildcard expression of one file type; saved into the file type's
    /// profile, which the page applies to the definition.
    /// </summary>
    public class FilterDefinitionSettingsPageControl : UserControl
    {
        private readonly TextBox _nameTextBox = new TextBox { Name = "nameTextBox", Dock = DockStyle.Top };
        private readonly TextBox _descriptionTextBox = new TextBox { Name = "descriptionTextBox", Dock = DockStyle.Top };
        private readonly TextBox _extensionsTextBox = new TextBox { Name = "extensionsTextBox", Dock = DockStyle.Top };
        private IFileTypeDefinition _fileTypeDefinition;

        /// <summary>
        /// Top-docked controls added last are docked first, so adding them in reverse order shows
        /// the name at the top, then the description, then the extensions.
        /// </summary>
        public FilterDefinitionSettingsPageControl()
        {
            Controls.Add(_extensionsTextBox);
            Controls.Add(_descriptionTextBox);
            Controls.Add(_nameTextBox);
        }

        public event EventHandler<FileTypeInformationEventArgs> FileTypeInformationUpdated;

        public IFileTypeDefinition FileTypeDefinition
        {
            get => _fileTypeDefinition;
            // The value may not be null, because its FileTypeInformation is read at once; a
            // missing name or description leaves its box empty.
            set
            {
                _fileTypeDefinition = value;
                var information = value.FileTypeInformation;
                _nameTextBox.Text = information.FileTypeName?.Content;
                _descriptionTextBox.Text = information.Description?.Content;
                _extensionsTextBox.Text = information.FileDialogWildcardExpression;
            }
        }

        public FileTypeProfile FileTypeProfile { get; set; }

        public FileTypeDefinitionProfileItem FileTypeDefinitionProfileItem { get; set; }

        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>
        /// All file types listed, whose names this one may not take.
        /// </summary>
        public List<IFileTypeDefinition> FileTypeDefinitionList { get; set; }

        public List<IFileTypeDefinition> MissingStandardFileTypes { get; set; }

        /// <summary>
        /// The name may be neither empty nor another file type's.
        /// </summary>
        public bool ValidateInput()
        {
            // Both checks use the trimmed text, and the duplicate check ignores case and skips
            // this control's own definition by reference. With an existing "XML", typing " xml "
            // is rejected, while keeping this file type's own name is allowed; a null list checks
            // nothing.
            string message = null;
            if (string.IsNullOrWhiteSpace(_nameTextBox.Text))
            {
                message = StringResources.FilterDefinitionSettingsPageControl_NameMayNotBeEmpty;
            }
            else if ((FileTypeDefinitionList ?? new List<IFileTypeDefinition>()).Any(definition => definition != _fileTypeDefinition &&
                string.Equals(definition.FileTypeInformation.FileTypeName?.Content, _nameTextBox.Text.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                message = StringResources.FilterDefinitionSettingsPageControl_NameAlreadyExists;
            }
            if (message != null)
            {
                // The warning box uses the control's Text as its caption.
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes what changed into the file type's profile (made when it has none) and tells of the new name.
        /// </summary>
        public void Save()
        {
            var information = _fileTypeDefinition.FileTypeInformation;
            // The name is trimmed before it is compared and saved, and an absent description or
            // wildcard expression counts as empty text, so saving untouched boxes returns without
            // making a profile.
            string name = _nameTextBox.Text.Trim();
            if (name == information.FileTypeName?.Content && _descriptionTextBox.Text == (information.Description?.Content ?? string.Empty)
                && _extensionsTextBox.Text == (information.FileDialogWildcardExpression ?? string.Empty))
            {
                return;
            }
            // With no profile yet, one is made for this definition's id and, when a profile item
            // is set, attached to it so the item carries the changes.
            if (FileTypeProfile == null)
            {
                FileTypeProfile = new FileTypeProfile { FileTypeDefinitionId = information.FileTypeDefinitionId.Id };
                if (FileTypeDefinitionProfileItem != null)
                {
                    FileTypeDefinitionProfileItem.Profile = FileTypeProfile;
                }
            }
            // All three values are written even when only one changed, and the definition's own
            // information is left as it was.
            FileTypeProfile.FileTypeName = name;
            FileTypeProfile.Description = _descriptionTextBox.Text;
            FileTypeProfile.FileDialogWildcardExpression = _extensionsTextBox.Text;
            // Listeners get the definition's current icon together with the new name and
            // description.
            FileTypeInformationUpdated?.Invoke(this, new FileTypeInformationEventArgs(information.Icon, name, _descriptionTextBox.Text));
        }
    }
}
