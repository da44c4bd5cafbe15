using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Base contract for every command bar element. It is disposable, so whoever removes an item
	/// should dispose it. Create is called by the host with the native collection and the insertion
	/// position; add-ins should not call it themselves.
	/// </summary>
	public interface ICommandBarItem : IRibbonCustomizationItem, IDisposable
	{
		/// <summary>
		/// Unique identifier for the current command bar item
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Determines whether the underlying action can take user input
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Determines whether the associated controls for the current command bar item
		/// are visible to the user
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// The parent command bar item
		/// </summary>
		ICommandBar Parent { get; set; }

		/// <summary>
		/// Used internally to create the current instance
		/// </summary>
		/// <param name="nativeCommandBarItemCollection">Internal use only</param>
		/// <param name="index">Internal use only</param>
		void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index);
	}
}
