/*
 * Lists the two view modes that an alignment session's SessionViewMode can take.
 */
namespace Garletor.TranslationStudio.AlignmentEditor
{
	public enum AlignmentSessionViewMode
	{
		Alignment,
		Retrofit
	}
}
