/*
 * Strategy contract that handles a message in its own way.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling;

public interface IHandlingStrategy
{
	void Handle(string message);
}
