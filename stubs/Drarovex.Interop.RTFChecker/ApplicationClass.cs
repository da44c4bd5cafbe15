// Stand-in for Drarovex.Interop.RTFChecker.ApplicationClass, the interop class of the vendor's native RTF checker (a COM
// server that is not here). The checker it stands in for tells whether an RTF file is the translation workbench's own
// RTF; this one keeps the file it is given and recognises no file as such.
namespace Drarovex.Interop.RTFChecker
{
	public class ApplicationClass
	{
		public string InputFilePath { get; set; }

		public bool IsWbRtf { get; private set; }

		public void Run()
		{
			IsWbRtf = false;
		}
	}
}
