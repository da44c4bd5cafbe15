using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Abstract base implementation for <see cref="IStaticAction"/>.
	/// </summary>
	public abstract class AbstractStaticAction : IStaticAction, IConditionAware
	{
		/// <summary>
		/// Stores conditions handed over through OnConditionAdded, in the order they were added;
		/// duplicates are kept.
		/// </summary>
		private readonly List<ICondition> _conditions = new List<ICondition>(1);

		#region IStaticAction Members

		/// <summary>
		/// Initializes the action.
		/// </summary>
		public void Init()
		{
			OnInit();
		}

		/// <summary>
		/// Called when the action is initialized.
		/// Override to do custom action initialization.
		/// </summary>
		protected virtual void OnInit()
		{
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		public abstract void Execute();
		
		#endregion
		
		#region IConditionAware Members

		/// <summary>
		/// Called when a condition has been added.
		/// </summary>
		/// <param name="condition">The condition that has been added.</param>
		/// <param name="result">The result of the condition.</param>
        public void OnConditionAdded(ICondition condition, ConditionResult result)
		{
			// The result argument is ignored; every condition is stored whatever its
			// initialization outcome.
			_conditions.Add(condition);
		}
		
		#endregion

		/// <summary>
		/// The conditions belonging to this action.
		/// </summary>
		protected ReadOnlyCollection<ICondition> Conditions
		{
			// Returns a read-only wrapper over the live list, so later additions show through it.
			get { return _conditions.AsReadOnly(); }
		}
		
		/// <summary>
		/// Get a condition with a given type.
		/// </summary>
		/// <typeparam name="T">The condition type.</typeparam>
		/// <returns>The condition.</returns>
		protected T GetCondition<T>() where T : ICondition
		{
			foreach (ICondition condition in _conditions)
			{
				// Matches the exact runtime type only; a subclass of T is not returned.
				if(typeof(T).Equals(condition.GetType()))
				{
					return (T) condition;
				}
			}

			// Null for reference types when no condition of type T was added.
			return default(T);
		}
	}
}
