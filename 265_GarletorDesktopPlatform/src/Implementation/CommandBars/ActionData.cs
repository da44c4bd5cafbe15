/*
 * Pairs an action with the origin it came from. Both properties can be set.
 */
namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	using Garletor.Desktop.Platform.CommandBars;

	internal class ActionData
    {
        public IAction Action { get; set; }

        public ActionOrigin Origin { get; set; }
    }
}
