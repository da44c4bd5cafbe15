using System;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Specifies the location of a command bar item on a tool bar.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ToolBarLocationAttribute : AbstractCommandBarItemLocationAttribute
	{
		/// <summary>
		/// Defaults to false, so items show without text unless a location opts in; several
		/// locations may be stacked on one class, each with its own setting.
		/// </summary>
		private bool _showToolBarText;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ToolBarLocationAttribute()
		{
		}

		/// <summary>
		/// Construct a new <see cref="ToolBarLocationAttribute"/> with the specified location path.
		/// </summary>
		/// <param name="path">The location path.</param>
		public ToolBarLocationAttribute(string path)
			: base(path)
		{
		}

		/// <summary>
		/// Gets or sets whether the item text is shown on the tool bar.
		/// </summary>
		public bool ShowToolBarText
		{
			get { return _showToolBarText; }
			set { _showToolBarText = value; }
		}
	}
}
