using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.TriangulationStatusEventArgs"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class TriangulationStatusEventArgsDescription : Description
	{
		/// <summary>
		/// Holds the status as a plain int; no range check is made on it here.
		/// </summary>
		private int _currentStatus;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			get
			{
				return "TriangulationStatusEventArgs";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public TriangulationStatusEventArgsDescription()
		{
		}
		/// <summary>
		/// Gets/sets the CurrentStatus for the model and the view.
		/// </summary>
		#region CurrentStatus
		[System.Runtime.CompilerServices.ClientNameAttribute("currentStatus")]
		public int CurrentStatus
		{
			get
			{
				return this._currentStatus;
			}
			set
			{
				this._currentStatus = value;
				// Every set marks the property dirty, even when the new value equals the old one.
				MarkDirty("CurrentStatus");
			}
		}
		#endregion
	}
}
