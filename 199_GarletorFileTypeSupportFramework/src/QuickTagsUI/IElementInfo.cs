/*
 * Read-only description of an element: its name, its accepted attributes as IAttributeInfo
 * entries, and whether it stands alone.
 */
namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
	public interface IElementInfo
	{
		string Name
		{
			get;
		}

		IAttributeInfo[] ValidAttributes
		{
			get;
		}

		bool IsStandalone
		{
			get;
		}
	}
}
