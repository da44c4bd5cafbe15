/*
 * Wraps a project termbases control and passes Model and AllowAddRemove straight through to it.
 * Adding and removing termbases is switched on by default.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	public class ProjectTermbasesWizardPageControl : UserControl
	{
		private IContainer components;
		private Garletor.TranslationStudio.ProjectManagement.Terminology.ProjectTermbasesControl _projectTermbasesControl;

		public ProjectTermbasesWizardPageControl()
		{
			InitializeComponent();
			// This runs after InitializeComponent, because the inner control exists only once that
			// method has created it.
			AllowAddRemove = true;
		}

		public IProjectTermbaseConfiguration Model
		{
			get
			{
				return _projectTermbasesControl.Model;
			}
			set
			{
				_projectTermbasesControl.Model = value;
			}
		}

		public bool AllowAddRemove
		{
			get
			{
				return _projectTermbasesControl.AllowAddRemove;
			}
			set
			{
				_projectTermbasesControl.AllowAddRemove = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectTermbasesWizardPageControl));
			this._projectTermbasesControl = new Garletor.TranslationStudio.ProjectManagement.Terminology.ProjectTermbasesControl();
			this.SuspendLayout();
			// 
			// _projectTermbasesControl
			// 
			resources.ApplyResources(this._projectTermbasesControl, "_projectTermbasesControl");
			this._projectTermbasesControl.Model = null;
			this._projectTermbasesControl.Name = "_projectTermbasesControl";
			// 
			// ProjectTermbasesWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._projectTermbasesControl);
			this.Name = "ProjectTermbasesWizardPageControl";
			this.ResumeLayout(false);
		}
	}
}
