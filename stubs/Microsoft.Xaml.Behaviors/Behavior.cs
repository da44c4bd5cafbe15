// Stand-in for Microsoft.Xaml.Behaviors.Behavior (XAML behaviours library): a piece of behaviour attached to one element.
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Microsoft.Xaml.Behaviors
{
	/// <summary>
	/// Freezable, so that a behaviour held in an element's <see cref="BehaviorCollection"/> shares the element's
	/// inheritance context and its bindings see the element's DataContext.
	/// </summary>
	public abstract class Behavior : Animatable
	{
		private readonly Type _associatedType;
		private DependencyObject _associatedObject;

		internal Behavior(Type associatedType)
		{
			_associatedType = associatedType;
		}

		protected DependencyObject AssociatedObject
		{
			get
			{
				ReadPreamble();
				return _associatedObject;
			}
		}

		protected Type AssociatedType => _associatedType;

		public void Attach(DependencyObject dependencyObject)
		{
			if (dependencyObject == _associatedObject)
			{
				return;
			}
			if (_associatedObject != null)
			{
				throw new InvalidOperationException("A behavior can be attached to one object only.");
			}
			if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
			{
				throw new InvalidOperationException($"{GetType().Name} cannot be attached to a {dependencyObject.GetType().Name}.");
			}
			WritePreamble();
			_associatedObject = dependencyObject;
			WritePostscript();
			OnAttached();
		}

		public void Detach()
		{
			OnDetaching();
			WritePreamble();
			_associatedObject = null;
			WritePostscript();
		}

		protected virtual void OnAttached()
		{
		}

		protected virtual void OnDetaching()
		{
		}

		protected override Freezable CreateInstanceCore()
		{
			return (Freezable)Activator.CreateInstance(GetType());
		}
	}
}
