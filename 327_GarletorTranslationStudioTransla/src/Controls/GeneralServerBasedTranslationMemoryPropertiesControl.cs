using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The general page of the server memory creation wizard: the server (among those the server connection knows;
	/// the user signs in to the one picked), the organization the memory goes into, the server's container for its
	/// data, its name, description and copyright. Leaving it checks that a server and a name are given and writes
	/// them to the wizard data.
	/// </summary>
	public class GeneralServerBasedTranslationMemoryPropertiesControl : UserControl, IWizardControl
	{
		private readonly IMessageService _messageService;
		private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
		private readonly ComboBox _serverComboBox = new ComboBox { Name = "_serverComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox _locationTextBox = new TextBox { Name = "_locationTextBox" };
		private readonly ComboBox _containerComboBox = new ComboBox { Name = "_containerComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox _nameTextBox = new TextBox { Name = "_nameTextBox" };
		private readonly TextBox _descriptionTextBox = new TextBox { Name = "_descriptionTextBox", Multiline = true, Height = 60 };
		private readonly TextBox _copyrightTextBox = new TextBox { Name = "_copyrightTextBox" };
		private ServerBasedTranslationMemoryWizardData _data;

		public GeneralServerBasedTranslationMemoryPropertiesControl(IMessageService messageService, ITranslationProviderService translationProviderService)
		{
			_messageService = messageService;
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Server, _serverComboBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Location, _locationTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Container, _containerComboBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Name, _nameTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Description, _descriptionTextBox);
			AddRow(StringResources.GeneralTranslationMemorySetupControl_Copyright, _copyrightTextBox);
			Controls.Add(_table);
			_serverComboBox.SelectionChangeCommitted += ServerComboBox_SelectionChangeCommitted;
		}

		/// <summary>The wizard data the page shows and fills.</summary>
		public ServerBasedTranslationMemoryWizardData Data
		{
			get { return _data; }
			set
			{
				_data = value;
				_serverComboBox.Items.Clear();
				IServerConnectionService serverConnectionService = StudioPluginManager.Resolve<IServerConnectionService>();
				foreach (Uri server in serverConnectionService.Servers)
				{
					_serverComboBox.Items.Add(server);
				}
				if (value.Server != null)
				{
					if (!_serverComboBox.Items.Contains(value.Server))
					{
						_serverComboBox.Items.Add(value.Server);
					}
					_serverComboBox.SelectedItem = value.Server;
					LoadContainers();
				}
				_locationTextBox.Text = value.OrganizationPath;
				_nameTextBox.Text = value.Name;
				_descriptionTextBox.Text = value.Description;
				_copyrightTextBox.Text = value.Copyright;
			}
		}

		/// <summary>
		/// Checks that a server and a name are given (saying what is missing) and writes the page's values to the
		/// wizard data.
		/// </summary>
		public override bool ValidateChildren()
		{
			if (!(_serverComboBox.SelectedItem is Uri server))
			{
				_messageService.ShowError(StringResources.ServerBasedTranslationMemoryWizard_NoServer);
				return false;
			}
			if (string.IsNullOrWhiteSpace(_nameTextBox.Text))
			{
				_messageService.ShowError(StringResources.ServerBasedTranslationMemoryWizard_NoName);
				return false;
			}
			_data.Server = server;
			_data.OrganizationPath = _locationTextBox.Text;
			_data.Container = _containerComboBox.SelectedItem is ContainerItem item ? item.Container : null;
			_data.Name = _nameTextBox.Text.Trim();
			_data.Description = _descriptionTextBox.Text;
			_data.Copyright = _copyrightTextBox.Text;
			return true;
		}

		private void ServerComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (_serverComboBox.SelectedItem is Uri server)
			{
				StudioPluginManager.Resolve<IServerConnectionService>().EnsureUserLoggedOn(server);
				_data.Server = server;
				LoadContainers();
			}
		}

		/// <summary>Lists the containers of the data's server; what goes wrong reading them is reported.</summary>
		private void LoadContainers()
		{
			_containerComboBox.Items.Clear();
			try
			{
				foreach (TranslationMemoryContainer container in _data.TranslationProviderServer.GetContainers())
				{
					_containerComboBox.Items.Add(new ContainerItem(container));
				}
			}
			catch (Exception ex)
			{
				_messageService.ShowError(ex.Message);
			}
			ContainerItem selected = _containerComboBox.Items.Cast<ContainerItem>().FirstOrDefault(item => _data.Container != null && item.Container.Id == _data.Container.Id);
			_containerComboBox.SelectedItem = selected ?? _containerComboBox.Items.Cast<object>().FirstOrDefault();
		}

		private void AddRow(string label, Control control)
		{
			int row = _table.RowCount++;
			_table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			control.Dock = DockStyle.Fill;
			_table.Controls.Add(control, 1, row);
		}

		/// <summary>A container in the list, shown by its path.</summary>
		private class ContainerItem
		{
			public ContainerItem(TranslationMemoryContainer container)
			{
				Container = container;
			}

			public TranslationMemoryContainer Container { get; }

			public override string ToString()
			{
				return LanguagePlatformUtilities.GetServerObjectPath(Container.ParentResourceGroupPath, Container.Name);
			}
		}
	}
}
