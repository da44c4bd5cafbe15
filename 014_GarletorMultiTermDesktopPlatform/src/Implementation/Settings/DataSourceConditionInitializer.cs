/*
 * Hands one stored data source to conditions: InitializeCondition sets it on any condition
 * implementing IDataSourceCondition and leaves other conditions unchanged.
 */
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
	internal class DataSourceConditionInitializer : IConditionInitializer
	{
		private object _dataSource;

		public DataSourceConditionInitializer(object dataSource)
		{
			_dataSource = dataSource;
		}

		public void InitializeCondition(ICondition condition)
		{
			// A null condition or one of another type makes the cast yield null, so it is skipped
			// without error.
			IDataSourceCondition dsCondition = condition as IDataSourceCondition;
			if (dsCondition != null)
			{
				dsCondition.DataSource = _dataSource;
			}
		}
	}
}
