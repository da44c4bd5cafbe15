/*
 * Element names for permission ranges, and a placeholder format for them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	static internal class PermissionConstants
	{
		public const string PermissionStart = "w:permStart";
		public const string PermissionEnd = "w:permEnd";
		public const string PermissionStartName = "permStart";
		public const string PermissionEndName = "permEnd";
		/// <summary>
		/// Two slots, name then id: ("permStart", "5") gives &lt;permStart id="5"/&gt;.
		/// </summary>
		public const string PermissionPlaceholderFormat = "<{0} id=\"{1}\"/>";
	}
}
