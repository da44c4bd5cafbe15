/*
 * Reads and writes persisted content as a single string.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Util;

public interface IPersistence
{
	string Read();
	void Write(string content);
}
