/*
 * Keeps the user's edits as pending lists, _added holding name and description pairs and _removed
 * holding existing templates, and changes the workflow only in Save; closing without Save drops
 * them. Each list row wraps either an existing template or null for a pending addition, and Remove
 * uses that to decide which list to change. Save removes first, adds second, writes with the
 * provider once, then clears both lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.ManualTaskTemplates
{
    /// <summary>
    /// Lists the manual task templates of a projects provider's workflow (the tasks a package is sent for), adds new
    /// ones by name and description and removes the user's own (imported ones stay). The changes are made in the
    /// workflow, and written with the provider, by <see cref="Save"/>.
    /// </summary>
    public class ManageManualTaskTemplatesDialog : Form
    {
        /// <summary>
        /// Source of the workflow at load and in Save, and what Save writes through.
        /// </summary>
        private readonly IProjectsProvider _projectsProvider;
        private readonly ListBox _templates;
        private readonly TextBox _name;
        private readonly TextBox _description;
        /// <summary>
        /// Pending additions as name and description; they get ids only in Save.
        /// </summary>
        private readonly List<Tuple<string, string>> _added = new List<Tuple<string, string>>();
        /// <summary>
        /// Existing templates chosen for removal; the workflow still holds them until Save.
        /// </summary>
        private readonly List<IManualTaskTemplate> _removed = new List<IManualTaskTemplate>();

        public ManageManualTaskTemplatesDialog(IProjectsProvider projectsProvider)
        {
            _projectsProvider = projectsProvider;
            Text = StringResources.ManageManualTaskTemplatesAction_Name;
            Size = new Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;

            _templates = new ListBox { Dock = DockStyle.Fill };
            // Three columns: label, a text box stretched to the remaining width, and a button.
            var edit = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 95, ColumnCount = 3 };
            edit.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            edit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            edit.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _name = new TextBox { Dock = DockStyle.Fill };
            _description = new TextBox { Dock = DockStyle.Fill };
            var add = new Button { Text = StringResources.ManageManualTaskTemplatesDialog_Add };
            add.Click += (sender, e) => Add(_name.Text, _description.Text);
            var remove = new Button { Text = StringResources.ManageManualTaskTemplatesDialog_Remove };
            remove.Click += (sender, e) => Remove(_templates.SelectedItem as TemplateEntry);
            edit.Controls.Add(new Label { Text = StringResources.ManageManualTaskTemplatesDialog_Name, AutoSize = true }, 0, 0);
            edit.Controls.Add(_name, 1, 0);
            edit.Controls.Add(add, 2, 0);
            edit.Controls.Add(new Label { Text = StringResources.ManageManualTaskTemplatesDialog_Description, AutoSize = true }, 0, 1);
            edit.Controls.Add(_description, 1, 1);
            edit.Controls.Add(remove, 2, 1);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            var cancel = new Button { Text = StringResources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = StringResources.Dialog_OK, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            // Docking runs from the last control added back to the first, so the buttons take the
            // bottom, the edit panel sits above them and the list fills what is left.
            Controls.Add(_templates);
            Controls.Add(edit);
            Controls.Add(buttons);
            // Enter and Esc trigger OK and Cancel, whose DialogResult closes the form with that
            // result.
            AcceptButton = ok;
            CancelButton = cancel;

            // Existing templates keep their reference, so Remove can tell them from pending
            // additions.
            foreach (var template in _projectsProvider.Workflow.ManualTaskTemplates)
            {
                _templates.Items.Add(new TemplateEntry(template, template.Name, template.Description));
            }
        }

        /// <summary>The names of the templates the list shows, those added in the dialog too.</summary>
        public IEnumerable<string> TemplateNames => _templates.Items.Cast<TemplateEntry>().Select(entry => entry.Name).ToList();

        /// <summary>
        /// Adds a template to the list; a name that is empty or already listed is refused (false).
        /// </summary>
        public bool Add(string name, string description)
        {
            // Trimmed and compared without case: with "Review" listed, Add(" review ", "") returns
            // false.
            name = name?.Trim();
            if (string.IsNullOrEmpty(name) || TemplateNames.Contains(name, StringComparer.CurrentCultureIgnoreCase))
            {
                return false;
            }
            // A null description is stored as empty; the row keeps the original, which ToString
            // treats the same.
            _added.Add(Tuple.Create(name, description ?? string.Empty));
            _templates.Items.Add(new TemplateEntry(null, name, description));
            // The text boxes are cleared on success even when Add is called from code.
            _name.Clear();
            _description.Clear();
            return true;
        }

        /// <summary>
        /// Takes a template of the list out by its name; an imported template is not removed (false).
        /// </summary>
        public bool Remove(string name)
        {
            // Matches the name exactly and with case, unlike Add; no match gives null, and the
            // call returns false.
            return Remove(_templates.Items.Cast<TemplateEntry>().FirstOrDefault(entry => entry.Name == name));
        }

        private bool Remove(TemplateEntry entry)
        {
            // Null and imported templates are refused.
            if (entry == null || (entry.Template != null && entry.Template.IsImported))
            {
                return false;
            }
            if (entry.Template == null)
            {
                // A pending addition is dropped so it never reaches the workflow; Add keeps names
                // unique, so only this one matches.
                _added.RemoveAll(added => added.Item1 == entry.Name);
            }
            else
            {
                // Only recorded here; the template stays in the workflow until Save.
                _removed.Add(entry.Template);
            }
            _templates.Items.Remove(entry);
            return true;
        }

        /// <summary>Makes the changes in the workflow and writes them with the provider.</summary>
        public void Save()
        {
            var workflow = _projectsProvider.Workflow;
            // Removals go first: removing "Review" frees the name, so a new "Review" can be added
            // and Save drops the old one before creating the new one.
            foreach (var template in _removed)
            {
                workflow.RemoveManualTaskTemplate(template);
            }
            foreach (var added in _added)
            {
                // Each new template gets a fresh GUID string as its id.
                workflow.AddManualTaskTemplate(Guid.NewGuid().ToString(), added.Item1, added.Item2);
            }
            // One write covers all removals and additions.
            _projectsProvider.Save();
            // Clearing keeps a second Save from applying the same changes again.
            _added.Clear();
            _removed.Clear();
        }

        /// <summary>
        /// A list row; a null Template marks a template added in this dialog.
        /// </summary>
        private class TemplateEntry
        {
            public TemplateEntry(IManualTaskTemplate template, string name, string description)
            {
                Template = template;
                Name = name;
                Description = description;
            }

            public IManualTaskTemplate Template { get; }

            public string Name { get; }

            public string Description { get; }

            public override string ToString()
            {
                // This is the text the ListBox shows, for example "Review - Check terms", or the
                // name alone when there is no description.
                return string.IsNullOrEmpty(Description) ? Name : $"{Name} - {Description}";
            }
        }
    }
}
