/*
 * A wizard page model whose properties are all settable, used for design-time data. It ignores
 * shared data, and Submit always succeeds.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;

namespace Garletor.Desktop.Platform.WPF.DesignTime
{
	internal class DesignTimeWizardPageViewModel : IWizardPageVM
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public bool IsAvailable { get; set; }
		public bool IsRequired { get; set; }
		public bool CanFinish { get; set; }
		public Icon Icon { get; set; }
		public string HelpId { get; set; }
		public int Rank { get; set; }
		public Type ViewType { get; set; }

		public void SetSharedData(ISharedWizardData data)
		{ }

		/// <summary>
		/// Always returns true, so this page never blocks moving on or finishing.
		/// </summary>
		public bool Submit()
		{
			return true;
		}
	}
}
