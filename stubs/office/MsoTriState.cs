// Stand-in for Microsoft.Office.Core.MsoTriState (Office's shared interop assembly).
namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoCTrue = 1,
		msoFalse = 0,
		msoMixed = -2,
		msoTriStateMixed = -2,
		msoTriStateToggle = -3,
		msoTrue = -1
	}
}
