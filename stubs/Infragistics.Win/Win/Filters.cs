// Stand-in for Infragistics' draw and creation filter interfaces (Infragistics.Win): callers implement them
// to take part in drawing elements and creating child elements.
namespace Infragistics.Win
{
	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);

		bool BeforeCreateChildElements(UIElement parent);
	}
}
