// Stand-in for Microsoft.Xaml.Behaviors.BehaviorCollection (XAML behaviours library): the behaviours of one element.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
	/// <summary>
	/// Attaches each behaviour added to it to the owning element and detaches each one removed.
	/// </summary>
	public sealed class BehaviorCollection : FreezableCollection<Behavior>
	{
		private readonly List<Behavior> _attached = new List<Behavior>();
		private DependencyObject _associatedObject;

		internal BehaviorCollection()
		{
			((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
		}

		public DependencyObject AssociatedObject => _associatedObject;

		/// <summary>
		/// The library's collection also has a Detach that releases the element and its behaviours;
		/// this stub has none, so a collection stays bound to its first element.
		/// </summary>
		internal void Attach(DependencyObject dependencyObject)
		{
			if (dependencyObject == _associatedObject)
			{
				return;
			}
			if (_associatedObject != null)
			{
				throw new InvalidOperationException("The behaviors are already attached to another object.");
			}
			_associatedObject = dependencyObject;
			foreach (var behavior in this)
			{
				AttachOne(behavior);
			}
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (var removed in _attached.Where(b => !Contains(b)).ToList())
			{
				removed.Detach();
				_attached.Remove(removed);
			}
			if (_associatedObject == null)
			{
				return;
			}
			foreach (var behavior in this)
			{
				AttachOne(behavior);
			}
		}

		private void AttachOne(Behavior behavior)
		{
			if (_attached.Contains(behavior))
			{
				return;
			}
			behavior.Attach(_associatedObject);
			_attached.Add(behavior);
		}

		protected override Freezable CreateInstanceCore()
		{
			return new BehaviorCollection();
		}
	}
}
