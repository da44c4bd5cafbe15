using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.UploadDataCompletedEventArgs"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class UploadDataCompletedEventArgsDescription : AsyncCompletedEventArgsDescription
	{
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public override string Type
		{
			// Overrides the base Type so the registry and the code generator use this name and not
			// the base type's.
			get
			{
				return "UploadDataCompletedEventArgs";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public UploadDataCompletedEventArgsDescription() : base() 
		{
		}
	}
}
