/*
 * Route contract: CanHandle tests a message, and Handle processes it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
	internal interface IFilterRoute
	{
		bool CanHandle(IMessage message);
		void Handle(IMessage message);
	}
}
