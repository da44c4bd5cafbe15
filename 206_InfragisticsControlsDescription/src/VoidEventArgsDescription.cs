using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.VoidEventArgs"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class VoidEventArgsDescription : Description
	{
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			// Has no properties, so a description of this type carries only its type name.
			get
			{
				return "VoidEventArgs";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public VoidEventArgsDescription()
		{
		}
	}
}
