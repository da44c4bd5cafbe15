/*
 * Single-method contract for publishing one IMessage to its handlers.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
	internal interface IDispatcher
	{
		void Publish(IMessage message);
	}
}
