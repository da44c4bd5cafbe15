namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// The base of the classes that hold the application's named constants, such as help topic ids.
	/// </summary>
	public class StudioConstants
	{
	}
}
