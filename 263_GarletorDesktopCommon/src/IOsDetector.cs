/*
 * Exposes the operating system's major and minor version numbers.
 */
namespace Garletor.Desktop.Common
{
	public interface IOsDetector
	{
		int MajorVersion { get; }
		int MinorVersion { get; }
	}
}
