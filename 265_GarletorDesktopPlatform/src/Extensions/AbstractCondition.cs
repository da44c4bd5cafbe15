/*
 * Caches a boolean from GetValue: Value computes it on first read, and UpdateValue recomputes it,
 * raising ValueChanged only when the result differs.
 */
namespace Garletor.Desktop.Platform.Extensions
{
	public abstract class AbstractCondition: ICondition
	{
		bool _value;
		bool _isValueUpdated;

		public virtual bool Value
		{
			get
			{
				if (!_isValueUpdated)
				{
					_isValueUpdated = true;
					_value = GetValue();
				}

				return _value;
			}
		}

		protected abstract bool GetValue();

	    protected void UpdateValue()
		{
			// Before any computation the compared old value is the default false, so a first true
			// result raises ValueChanged.
			var oldValue = _value;
			var newValue = GetValue();

			// update value always, so it will be available at Value property
			_value = newValue;

			if (oldValue != newValue)
				ValueChanged?.Invoke(this);
		}

		public event ConditionValueChangedEventHandler ValueChanged;
	}
}
