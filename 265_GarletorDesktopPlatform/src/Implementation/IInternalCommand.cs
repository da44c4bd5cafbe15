/*
 * Runs a command on data of the type named by its parameter.
 */
namespace Garletor.Desktop.Platform.Implementation
{
	internal interface IInternalCommand<TCommandData>
	{
		void Execute( TCommandData commandData );
	}
}
