using System;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.WebAvatar"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class WebAvatarDescription : Description
	{
		/// <summary>
		/// Shape and Size are strings restricted by the metadata to named values.
		/// </summary>
		private string _src;
		private string _alt;
		private string _initials;
		private string _shape;
		private string _size;
		/// <summary>
		/// Content holds an array reference as given; the array is not copied.
		/// </summary>
		private object[] _content;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			get
			{
				// Registered as WebAvatar, while __qualifiedNameTS gives Avatar as the script
				// name.
				return "WebAvatar";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public WebAvatarDescription()
		{
		}
		/// <summary>
		/// Gets/sets the Src for the model and the view.
		/// </summary>
		#region Src
		[System.Runtime.CompilerServices.ClientNameAttribute("src")]
		public string Src
		{
			get
			{
				return this._src;
			}
			set
			{
				this._src = value;
				MarkDirty("Src");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Alt for the model and the view.
		/// </summary>
		#region Alt
		[System.Runtime.CompilerServices.ClientNameAttribute("alt")]
		public string Alt
		{
			get
			{
				return this._alt;
			}
			set
			{
				this._alt = value;
				MarkDirty("Alt");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Initials for the model and the view.
		/// </summary>
		#region Initials
		[System.Runtime.CompilerServices.ClientNameAttribute("initials")]
		public string Initials
		{
			get
			{
				return this._initials;
			}
			set
			{
				this._initials = value;
				MarkDirty("Initials");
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
				// Any string is accepted here; only the metadata lists Circle, Rounded and Square.
				MarkDirty("Shape");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the Size for the model and the view.
		/// </summary>
		#region Size
		[System.Runtime.CompilerServices.ClientNameAttribute("size")]
		public string Size
		{
			get
			{
				return this._size;
			}
			set
			{
				this._size = value;
				// Any string is accepted here; only the metadata lists Large, Small and Medium.
				MarkDirty("Size");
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
				// Assigning a new array marks Content dirty; changing elements inside the same
				// array does not.
				MarkDirty("Content");
			}
		}
		#endregion
	}
}
