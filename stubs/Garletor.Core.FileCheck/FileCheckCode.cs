// Stand-in for the FileCheck engine's result codes that come with its exceptions.
namespace Garletor.Core.FileCheck
{
	public enum FileCheckCode
	{
		NoLicense = -1,
		NoEngine = -2,
		CodeNotRecognized = -3
	}
}
