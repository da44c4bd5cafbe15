/*
 * Passes all arguments to the runner and exits with its result.
 */
namespace Garletor.Tools.ProcessTools
{
	class Program
	{
		static int Main(string[] args)
		{
			
			ProcessRunner pr = new ProcessRunner();
			return pr.Run(args);
		}
	}
}
