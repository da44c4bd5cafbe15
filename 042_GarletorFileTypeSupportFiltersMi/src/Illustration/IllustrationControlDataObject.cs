#region Using Directives

using System;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// Data Transfer Object for Illustration control structure settings
	/// Related to paragraph unit control creation routine
	/// </summary>
	class IllustrationControlDataObject
	{
		/// <summary>
		/// Method applied on start of the control
		/// </summary>
		public Action StartAction { get; set; }

		/// <summary>
		/// Returns true, if StartAction can be applied, false - otherwise
		/// </summary>
		public Func<bool> CanPerformStartAction { get; set; }

		/// <summary>
		/// Method applied when the control is closed
		/// </summary>
		public Action EndAction { get; set; }

		/// <summary>
		/// Returns true, if EndAction can be applied, false - otherwise
		/// </summary>
		public Func<bool> CanPerformEndAction { get; set; }
	}

	/// <summary>
	/// Factory for creation of control assigned to Word illustrations structure
	/// </summary>
	class IllustrationControlDataObjectFactory
	{
		/// <summary>
		/// Returns a newly created Illustration control data object
		/// </summary>
		public virtual IllustrationControlDataObject GetIllustrationControlDataObject()
		{
			// Virtual so a derived factory can return a preset object; this one leaves all
			// delegates null.
			return new IllustrationControlDataObject();
		}
	}
}
