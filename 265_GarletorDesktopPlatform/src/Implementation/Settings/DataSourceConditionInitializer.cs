/*
 * Passes a stored data source to conditions during initialization. Conditions that implement
 * IDataSourceCondition receive it, and any other condition is left unchanged.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	class DataSourceConditionInitializer : IConditionInitializer
	{
		private readonly object _dataSource;

		public DataSourceConditionInitializer(object dataSource)
		{
			_dataSource = dataSource;
		}

		public void InitializeCondition(ICondition condition)
		{
			var c = condition as IDataSourceCondition;
			if (c != null)
			{
				c.DataSource = _dataSource;
			}
		}
	}
}
