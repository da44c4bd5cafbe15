// Stand-in for Microsoft.Office.Interop.Word.WdSaveOptions (Word's interop assembly).
namespace Microsoft.Office.Interop.Word
{
	public enum WdSaveOptions
	{
		wdDoNotSaveChanges = 0,
		wdPromptToSaveChanges = -2,
		wdSaveChanges = -1
	}
}
