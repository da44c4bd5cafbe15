/*
 * Contract for supplying a DPI scaling factor as a SizeF width and height pair.
 */
using System.Drawing;

namespace Garletor.Desktop.Common.Dpi
{
	public interface IDpiAlgorithm
	{
		SizeF GetDpiScalingFactor();
	}
}
