using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Exposes a <see cref="IViewPart"/>'s meta-data.
	/// </summary>
	/// <remarks>
	/// Exposing such meta-data allows a UI to be displayed and for users to be able 
	/// to configure this view part's options, such as assignments a keyboard shortcut etc.
	/// </remarks>
	public interface IViewPartReference
	{
		#region Events

		/// <summary>
		/// Occurs every time the <see cref="Available"/> field is changed.
		/// </summary>
		event ViewPartReferenceEventHandler AvailableChanged;
		
		/// <summary>
		/// Occurs every time the <see cref="Name"/> field is changed.
		/// </summary>
		event ViewPartReferenceEventHandler NameChanged;
		
		/// <summary>
		/// Occurs every time the <see cref="Description"/> field is changed.
		/// </summary>
		event ViewPartReferenceEventHandler DescriptionChanged;
		
		/// <summary>
		/// Occurs every time the <see cref="Shortcut"/> field is changed.
		/// </summary>
		event ViewPartReferenceEventHandler ShortcutChanged;
		
		/// <summary>
		/// Occurs every time the <see cref="Icon"/> field is changed.
		/// </summary>
		event ViewPartReferenceEventHandler IconChanged;

		#endregion
		
		#region Properties
		
		/// <summary>
		/// Gets the view part identifier.
		/// </summary>
		string Id { get; }
		
		/// <summary>
		/// Gets or sets the view part friendly name. 
		/// </summary>
		string Name { get; set; }
		
		/// <summary>
		/// Gets or sets the view part description.
		/// </summary>
		string Description { get; set; }
		
		/// <summary>
		/// Gets or sets the view part keyboard shortcut.
		/// </summary>
		Keys Shortcut { get; set; }
		
		/// <summary>
		/// Gets or sets the view part icon.
		/// </summary>
		Icon Icon { get; set; }
		
		/// <summary>
		/// Gets a value indicating whether this view part is available.
		/// </summary>
		bool Available { get; }

		/// <summary>
		/// Gets a valuie indicating whether the view has been initialised.
		/// </summary>
		/// <remarks>Initialisation of view parts is deferred until such time we need them.
		/// This property will return true once the view part has been constructed / initialised.</remarks>
		bool IsInitialized { get; }

		/// <summary>
		/// Gets the view part.
		/// </summary>
		/// <remarks>This will cause the initilisation of the view part even if the view part properties e.g. Available are not true.</remarks>
		IViewPart ViewPart
		{
			get;
		}
		#endregion
	}
}
