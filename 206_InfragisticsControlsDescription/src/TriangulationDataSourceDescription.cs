using System;
using Infragistics.Controls;
using Infragistics;

namespace Infragistics.Controls.Description
{
	/// <summary>
	/// Converts <see cref="Infragistics.Controls.TriangulationDataSource"/> to description for <see cref="Infragistics.Controls.ScriptGenerator"/>.
	/// </summary>
	[System.Runtime.CompilerServices.DontHideAttribute]
	[System.Runtime.CompilerServices.DontObfuscateAttribute]
	public class TriangulationDataSourceDescription : Description
	{
		/// <summary>
		/// Holds the raw string given to ImportCompletedRef; the setter stores it without checking
		/// for null or empty.
		/// </summary>
		private string _importCompleted;
		/// <summary>
		/// This value is used by the descriptions to indicate the _type of this instance
		/// </summary>
		public virtual string Type
		{
			get
			{
				return "TriangulationDataSource";
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public TriangulationDataSourceDescription()
		{
		}
		/// <summary>
		/// Gets/sets the ImportCompletedRef for the model and the view.
		/// </summary>
		#region ImportCompletedRef
		[System.Runtime.CompilerServices.NativePropertyAttribute]
		[System.Runtime.CompilerServices.ClientNameAttribute("importCompletedRef")]
		public string ImportCompletedRef
		{
			get
			{
				// Returns the last stored value, which is null until the setter has run once.
				return this._importCompleted;
			}
			set
			{
				this._importCompleted = value;
				// Marks the property changed after storing, so anything reading the dirty set sees
				// the new value.
				MarkDirty("ImportCompletedRef");
			}
		}
		#endregion
	}
}
