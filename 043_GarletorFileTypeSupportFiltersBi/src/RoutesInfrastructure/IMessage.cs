namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
	/// <summary>
	/// What the dispatcher routes: a MIF entity, an object of the MIF object model or a message of the writer, handed
	/// to the routes registered for its exact type.
	/// </summary>
	internal interface IMessage
	{
	}
}
