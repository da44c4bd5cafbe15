using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
	/// <summary>
	/// Moves files of a package to another package of the wizard, or to a new one: the user picks the package in a list
	/// of the wizard's other packages and a new package. On OK the files are in the package picked
	/// (<see cref="NewPackage"/>) and out of <see cref="CurrentPackage"/>.
	/// </summary>
	public class MoveToPackageDialog : Form
	{
		private readonly ComboBox _packages;
		private ICreateProjectPackageWizardData _data;
		private IProjectPackageData _currentPackage;

		public MoveToPackageDialog()
		{
			Text = StringResources.MoveToPackageDialog_Title;
			Size = new Size(400, 140);
			StartPosition = FormStartPosition.CenterParent;
			_packages = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
			var cancel = new Button { Text = StringResources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
			var ok = new Button { Text = StringResources.Dialog_OK, DialogResult = DialogResult.OK };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(_packages);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public ICreateProjectPackageWizardData Data
		{
			get => _data;
			set
			{
				_data = value;
				FillPackages();
			}
		}

		public IProjectPackageFileData[] Files { get; set; }

		public IProjectPackageData CurrentPackage
		{
			get => _currentPackage;
			set
			{
				_currentPackage = value;
				FillPackages();
			}
		}

		/// <summary>The package the files were moved to; null until the dialog is confirmed.</summary>
		public IProjectPackageData NewPackage { get; private set; }

		/// <summary>The package picked: one of the wizard's, or null for a new one.</summary>
		public IProjectPackageData SelectedPackage
		{
			get => (_packages.SelectedItem as PackageEntry)?.Package;
			set => _packages.SelectedItem = _packages.Items.Cast<PackageEntry>().FirstOrDefault(entry => entry.Package == value);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				MoveFiles();
			}
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Moves the files into the package picked, made first where a new package is picked (named after the project,
		/// made unique among the wizard's packages).
		/// </summary>
		public void MoveFiles()
		{
			var target = SelectedPackage ?? _data.AddNewPackage();
			foreach (var file in Files ?? new IProjectPackageFileData[0])
			{
				file.Package?.TaskFiles.Remove(file);
				target.TaskFiles.Add(file);
			}
			NewPackage = target;
		}

		private void FillPackages()
		{
			_packages.Items.Clear();
			if (_data?.Packages != null)
			{
				foreach (var package in _data.Packages.Where(package => package != _currentPackage))
				{
					_packages.Items.Add(new PackageEntry(package, null));
				}
			}
			_packages.Items.Add(new PackageEntry(null, string.Format(StringResources.CreateProjectPackageWizard_PreviewPage_NewPackage, (_data?.Packages?.Count ?? 0) + 1)));
			_packages.SelectedIndex = 0;
		}

		private class PackageEntry
		{
			private readonly string _newPackageName;

			public PackageEntry(IProjectPackageData package, string newPackageName)
			{
				Package = package;
				_newPackageName = newPackageName;
			}

			public IProjectPackageData Package { get; }

			public override string ToString()
			{
				return Package?.Name ?? _newPackageName;
			}
		}
	}
}
