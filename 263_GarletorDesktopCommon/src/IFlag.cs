/*
 * Describes a flag with an image, ISO code, category and editable name, compared by category and
 * then name.
 */
using System.Drawing;

namespace Garletor.Desktop.Common
{
	public interface IFlag
	{
		int	BaseImageSize { get; }
		FlagCategory Category { get; }
		Image Image { get; }
		string IsoCode { get; }
		string Name { get; set; }
		int CompareByCategoryAndName(Flag other);
	}
}
