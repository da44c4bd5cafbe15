/*
 * Lists one project's attributes as name and value rows in a two-column list view with no header.
 * Setting Project clears the list and refills it, and null leaves it empty. Rows come in a fixed
 * order: customer, customer e-mail, origin, then server and server user.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's attributes part: the project selected's customer (name and e-mail), origin and, for a server
	/// project, its server and the user it is opened as; nothing when no single project is selected.
	/// </summary>
	internal class ProjectAttributesViewPartControl : UserControl, IInternalUIControl
	{
		private readonly ListView _attributes;
		private IProject _project;

		public ProjectAttributesViewPartControl()
		{
			_attributes = new ListView { Name = "ProjectAttributes", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
			_attributes.Columns.Add(string.Empty, 150);
			_attributes.Columns.Add(string.Empty, 400);
			Controls.Add(_attributes);
		}

		public ListView Attributes => _attributes;

		public IProject Project
		{
			get { return _project; }
			set
			{
				_project = value;
				ShowAttributes();
			}
		}

		private void ShowAttributes()
		{
			// BeginUpdate and EndUpdate keep the list from redrawing for each row while it is
			// cleared and refilled.
			_attributes.BeginUpdate();
			_attributes.Items.Clear();
			if (_project != null)
			{
				// A project always gets a customer row, showing the none text when it has no
				// customer. The e-mail row follows only when the customer's e-mail is non-empty.
				Add(StringResources.ProjectDetail_Customer, _project.Customer?.Name ?? StringResources.ProjectDetail_None);
				if (!string.IsNullOrEmpty(_project.Customer?.Email))
				{
					Add(StringResources.ProjectAttributes_CustomerEmail, _project.Customer.Email);
				}
				if (!string.IsNullOrEmpty(_project.ProjectOrigin))
				{
					Add(StringResources.ProjectAttributes_Origin, _project.ProjectOrigin);
				}
				// Server rows need both a published project and a server object, so a published
				// project whose Server is null shows neither row.
				if (_project.IsPublished && _project.Server != null)
				{
					Add(StringResources.ProjectAttributes_Server, _project.Server.ToString());
					Add(StringResources.ProjectAttributes_ServerUser, _project.ServerUserName);
				}
			}
			_attributes.EndUpdate();
		}

		private void Add(string attribute, string value)
		{
			var item = new ListViewItem(attribute);
			// A null value becomes an empty cell.
			item.SubItems.Add(value ?? string.Empty);
			_attributes.Items.Add(item);
		}
	}
}
