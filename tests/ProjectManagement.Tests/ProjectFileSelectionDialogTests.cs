/*
 * Shows the project file selection dialog through the packaging module's dialog wrapper and acts
 * on it from the Windows Forms Idle event. The Drive handler waits until the dialog is among the
 * open forms, then unhooks itself and picks German. It then selects the docs folder and records
 * the listed names before and after the toolstrip button's click. Last, it selects every item and
 * clicks OK.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The project file selection dialog as the packaging module's dialog wrapper opens it, driven as a user would:
		/// the target language picked, a folder picked in the tree (then the files of all subfolders shown), files
		/// selected in the list and OK clicked; the wrapper gives back the files selected.
		/// </summary>
		[Fact]
		public void TheProjectFileSelectionDialogGivesTheFilesTheUserSelects()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var sources = new IProjectFile[]
			{
				project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), ""),
				project.AddTranslatableFile(WriteFile("guide.txt", "Read me"), "docs\\"),
				project.AddTranslatableFile(WriteFile("faq.txt", "Ask"), "docs\\more\\")
			};
			// Targets follow the order of sources, so Skip(1) later drops intro.txt's target and
			// keeps guide.txt's and faq.txt's.
			var targets = project.SplitIntoTargetLanguage(sources, German);
			var listed = new List<string>();

			void Drive(object sender, System.EventArgs e)
			{
				var dialog = System.Windows.Forms.Application.OpenForms.OfType<ProjectFileSelectionDialog>().FirstOrDefault();
				if (dialog == null)
				{
					// The dialog is not open yet, so the handler stays subscribed and tries again
					// on the next Idle.
					return;
				}
				// Unhooking first makes the handler drive the dialog once only, not on every later
				// Idle.
				System.Windows.Forms.Application.Idle -= Drive;
				var toolStrip = Controls(dialog).OfType<ToolStrip>().Single();
				var languages = (ProjectLanguagesComboBox)toolStrip.Items.OfType<ToolStripControlHost>().Single().Control;
				languages.SelectedIndex = languages.Items.IndexOf(languages.Items.Cast<object>().Single(item => item.ToString().Contains(German.DisplayName)));
				var tree = Controls(dialog).OfType<TreeView>().Single();
				tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "docs");
				var list = Controls(dialog).OfType<ListView>().Single();
				// With just the docs folder, only guide.txt is listed; after the click, the
				// subfolder's file also shows, as more\faq.txt.
				listed.AddRange(list.Items.Cast<ListViewItem>().Select(item => item.Text));
				toolStrip.Items.OfType<ToolStripButton>().Single().PerformClick();
				listed.AddRange(list.Items.Cast<ListViewItem>().Select(item => item.Text));
				foreach (ListViewItem item in list.Items)
				{
					item.Selected = true;
				}
				Controls(dialog).OfType<Button>().Single(button => button.DialogResult == DialogResult.OK).PerformClick();
			}

			System.Windows.Forms.Application.Idle += Drive;
			// The call returns once OK has closed the dialog that Drive filled in.
			var chosen = _container.GetInstance<IPackageCreationDialogWrapper>().ShowProjectFileSelectionDialog(project);

			Assert.Equal(new[] { "guide.txt", "guide.txt", "more\\faq.txt" }, listed);
			// Both sides are sorted by Guid, so the order the wrapper returns the files in does
			// not matter.
			Assert.Equal(targets.Skip(1).Select(file => file.Guid).OrderBy(id => id), chosen.Select(file => file.Guid).OrderBy(id => id));
		}

		static IEnumerable<Control> Controls(Control parent)
		{
			// Each control is followed by all of its descendants, so nested controls are found at
			// any depth.
			return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(Controls(control)));
		}
	}
}
