using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.ValueChangedEventArgs"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class ValueChangedEventArgsDescription : Description
	{
		/// <summary>
		/// Both values are DateTime structs, so they default to DateTime.MinValue and are never
		/// null.
		/// </summary>
		private DateTime _oldValue;
		private DateTime _newValue;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			get
			{
				return "ValueChangedEventArgs";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public ValueChangedEventArgsDescription()
		{
		}
		/// <summary>
		/// Gets/sets the OldValue for the model and the view.
		/// </summary>
		#region OldValue
		[System.Runtime.CompilerServices.ClientNameAttribute("oldValue")]
		public DateTime OldValue
		{
			get
			{
				return this._oldValue;
			}
			set
			{
				this._oldValue = value;
				// Marks the property dirty even when the same date is assigned again.
				MarkDirty("OldValue");
			}
		}
		#endregion
		/// <summary>
		/// Gets/sets the NewValue for the model and the view.
		/// </summary>
		#region NewValue
		[System.Runtime.CompilerServices.ClientNameAttribute("newValue")]
		public DateTime NewValue
		{
			get
			{
				return this._newValue;
			}
			set
			{
				this._newValue = value;
				// NewValue and OldValue are marked dirty separately, so only the ones actually set
				// are recorded.
				MarkDirty("NewValue");
			}
		}
		#endregion
	}
}
