using System.Windows.Forms;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Implement a plugin delegate to be used with <see cref="PluginCommandBarControlAttribute"/> in order
	/// that a <see cref="Control"/> can be created and passed back to Studio in order to populate user interface regions.	
	/// </summary>
	///<remarks>Implementing this interface is optional. There may be occasions when supplying
	/// a <see cref="PluginCommandBarControlAttribute"/> to an <see cref="AbstractCommandBarItemLocationAttribute"/>
	/// is sufficient (if the Attribute <see cref="PluginCommandBarControlAttribute.AutoSize"/> is
	/// set to <code>true</code> for example), but if your user interface requires any kind of user intervention
	/// then this interface will be required to provide an interactive <see cref="Control"/>.
	/// </remarks>
	///<seealso cref="PluginCommandBarControlAttribute"/>
	///<seealso cref="ToolBarLocationAttribute"/>
	///<seealso cref="RibbonGroupLocationAttribute"/>
	public interface IPluginCommandBarControl
	{
		/// <summary>
		/// Gets a <see cref="Control"/> that will be displayed in either a
		/// ToolBar, Ribbon or Context Menu. 
		/// </summary>
		/// <param name="window">The active Studio Window.</param>
		/// <returns>
		/// A <see cref="Control"/> to display in the managed application surface.
		/// </returns>
		Control GetControl(IStudioWindow window);
	}
}
