// Stand-in for Microsoft.Xaml.Behaviors.Interaction (XAML behaviours library): the attached Behaviors collection.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
	public static class Interaction
	{
		/// <summary>
		/// Holds each element's collection; set as a dependency property value so that the collection and its
		/// behaviours get the element as inheritance context.
		/// </summary>
		private static readonly DependencyProperty BehaviorsProperty =
			DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction),
				new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Returns the element's behaviours, making the collection on first use; XAML adds the behaviours it
		/// lists under Interaction.Behaviors to this collection.
		/// </summary>
		public static BehaviorCollection GetBehaviors(DependencyObject obj)
		{
			var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
			if (behaviors == null)
			{
				behaviors = new BehaviorCollection();
				obj.SetValue(BehaviorsProperty, behaviors);
				behaviors.Attach(obj);
			}
			return behaviors;
		}
	}
}
