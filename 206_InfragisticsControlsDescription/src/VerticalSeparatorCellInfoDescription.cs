using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.VerticalSeparatorCellInfo"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class VerticalSeparatorCellInfoDescription : CellInfoDescription
	{
		/// <summary>
		/// These static fields are read by name, so the attribute keeps them from being renamed.
		/// </summary>
		[System.Runtime.CompilerServices.DontObfuscateAttribute]
		static bool __marshalByValue = true;
		[System.Runtime.CompilerServices.DontObfuscateAttribute]
		static string __marshalByValueAlias = "VerticalSeparatorCellModel";
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public override string Type
		{
			get
			{
				// Overrides the base cell type name; the registry key must match it.
				return "VerticalSeparatorCellInfo";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public VerticalSeparatorCellInfoDescription() : base() 
		{
		}
	}
}
