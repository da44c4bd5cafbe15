using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.WebButton"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class WebButtonDescription : WebButtonBaseDescription
	{
		/// <summary>
		/// The three content arrays are stored by reference, without copies.
		/// </summary>
		private string _variant;
		private object[] _prefix;
		private object[] _content;
		private object[] _suffix;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public override string Type
		{
			get
			{
				// Overrides the base button type name; the registry key must match it.
				return "WebButton";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public WebButtonDescription()
		{
		}
		/// <summary>
		/// Gets/sets the Variant for the model and the view.
		/// </summary>
		#region Variant
		[System.Runtime.CompilerServices.ClientNameAttribute("variant")]
		public string Variant
		{
			get
			{
				return this._variant;
			}
			set
			{
				this._variant = value;
				// Any string is accepted; the allowed names are listed in the metadata.
				MarkDirty("Variant");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Prefix for the model and the view.
		/// </summary>
		#region Prefix
		[System.Runtime.CompilerServices.ClientNameAttribute("prefix")]
		public object[] Prefix
		{
			get
			{
				return this._prefix;
			}
			set
			{
				this._prefix = value;
				// Each of Prefix, Content and Suffix is marked dirty only when its own array is
				// replaced.
				MarkDirty("Prefix");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Content for the model and the view.
		/// </summary>
		#region Content
		[System.Runtime.CompilerServices.ClientNameAttribute("content")]
		public object[] Content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
				MarkDirty("Content");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Suffix for the model and the view.
		/// </summary>
		#region Suffix
		[System.Runtime.CompilerServices.ClientNameAttribute("suffix")]
		public object[] Suffix
		{
			get
			{
				return this._suffix;
			}
			set
			{
				this._suffix = value;
				// Changing elements inside the same array does not mark Suffix dirty.
				MarkDirty("Suffix");
			}
		}
		#endregion
	}
}
