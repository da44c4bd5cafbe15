// Stand-in for Microsoft.Xaml.Behaviors.Behavior<T> (XAML behaviours library): a behaviour typed to the element it serves.
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
	public abstract class Behavior<T> : Behavior where T : DependencyObject
	{
		protected Behavior() : base(typeof(T))
		{
		}

		protected new T AssociatedObject => (T)base.AssociatedObject;
	}
}
