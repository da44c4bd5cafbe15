using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Base of a static action: one instance for the window, made when it is first executed; it is
	/// given the conditions of its declaration before it is initialised with the window.
	/// </summary>
	public abstract class AbstractStaticAction : IStaticAction, IConditionAware
	{
		private readonly List<ICondition> _conditions = new List<ICondition>(1);
		private IStudioWindow _window;

		public void Init(IStudioWindow window)
		{
			_window = window;
			OnInit(window);
		}

		protected virtual void OnInit(IStudioWindow window)
		{
		}

		public abstract void Execute();

		/// <summary>
		/// The window the action was initialised with.
		/// </summary>
		public IStudioWindow Window
		{
			get { return _window; }
		}

		public void OnConditionAdded(ICondition condition, ConditionResult result)
		{
			_conditions.Add(condition);
		}

		protected ReadOnlyCollection<ICondition> Conditions
		{
			get { return _conditions.AsReadOnly(); }
		}

		protected T GetCondition<T>() where T : ICondition
		{
			foreach (ICondition condition in _conditions)
			{
				if (typeof(T).Equals(condition.GetType()))
				{
					return (T)condition;
				}
			}

			return default(T);
		}
	}
}
