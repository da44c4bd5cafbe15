/*
 * Defines a wizard page: its display text and icon, its availability and finish flags, its help id
 * and rank, and the view type it uses. The page receives shared wizard data and validates itself
 * in Submit.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
	public interface IWizardPageVM
	{
		string Title { get; set; }

		string Description { get; set; }

		bool IsAvailable { get; set; }

		bool IsRequired { get; set; }
        
		bool CanFinish { get; set; }

		Icon Icon { get; set; }

		string HelpId { get; }

		int Rank { get; }
        
		Type ViewType { get; }


		void SetSharedData(ISharedWizardData data);

		bool Submit();
	}
}
