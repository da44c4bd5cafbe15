using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Import.Interop
{
	/// <summary>
	/// CoClass lets "new MtImport()" create an MtImportClass instance. It shares the IMtImport
	/// GUID.
	/// </summary>
	[ComImport]
	[CoClass(typeof(MtImportClass))]
	[Guid("971FA416-1F84-4BF2-8FA4-96E02CE9763D")]
	public interface MtImport : IMtImport, _ICommonEvents_Event
	{
	}
}
