using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.WebBadge"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class WebBadgeDescription : Description
	{
		/// <summary>
		/// Variant and Shape are free strings here; the allowed names are listed only in the
		/// metadata.
		/// </summary>
		private string _variant;
		private bool _outlined;
		private string _shape;
		/// <summary>
		/// The array reference is stored as given, without a copy.
		/// </summary>
		private object[] _content;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			get
			{
				// Registered as WebBadge, while __qualifiedNameTS gives Badge as the script name.
				return "WebBadge";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public WebBadgeDescription()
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
				// Any string is accepted, including one not in the listed variant names.
				MarkDirty("Variant");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Outlined for the model and the view.
		/// </summary>
		#region Outlined
		[System.Runtime.CompilerServices.ClientNameAttribute("outlined")]
		public bool Outlined
		{
			get
			{
				return this._outlined;
			}
			set
			{
				this._outlined = value;
				// Setting false is still recorded as a change.
				MarkDirty("Outlined");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Shape for the model and the view.
		/// </summary>
		#region Shape
		[System.Runtime.CompilerServices.ClientNameAttribute("shape")]
		public string Shape
		{
			get
			{
				return this._shape;
			}
			set
			{
				this._shape = value;
				MarkDirty("Shape");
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
				// Changing elements inside the same array does not mark Content dirty.
				MarkDirty("Content");
			}
		}
		#endregion
	}
}
