/*
 * Records document descriptor ids as exceptions and reports whether an id is exempted.
 */
namespace Garletor.Desktop.Platform.Services
{
	public interface IFileDescriptorExceptionService
	{
		void AddDescriptorException(string translatableDocumentDescriptorId);
		bool IsDescriptorExempted(string translatableDocumentDescriptorId);
	}
}
