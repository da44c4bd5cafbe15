/*
 * A condition that always evaluates to true, exposed as a single instance created on first access.
 * ValueChanged is declared but never raised here.
 */
namespace Garletor.Desktop.Platform.Extensions
{
	public sealed class TrueCondition : ICondition
	{
		public event ConditionValueChangedEventHandler ValueChanged;

		static ICondition _instance;

		public static ICondition Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TrueCondition();
				}
				return _instance;
			}
		}

		private TrueCondition()
		{
		}

		public bool Value
		{
			get
			{
				return true;
			}
		}
	}
}
