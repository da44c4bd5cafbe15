using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Represents a condition evaluator implementation class that allows for conditional UI rendering based
    /// against conditions derived from a Data Source.
	/// This class should be derived from by data source condition evaluators.
    /// </summary>
	public abstract class AbstractDataSourceCondition : AbstractCondition, IDataSourceCondition
	{
        #region Private Members

        private object _dataSource;

        #endregion

        #region Constructors

        /// <summary>
        /// Only derived evaluators create instances, so the constructor is protected.
        /// </summary>
        protected AbstractDataSourceCondition()
        {
        }

        #endregion

        #region IDataSourceCondition Members

        /// <summary>
        /// Gets or sets data source.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // The field is assigned before the hook runs, so overrides see the new value
                // through DataSource. The hook runs on every assignment, including null or the
                // same object again.
                _dataSource = value;
                OnSettingsBundleChanged();
            }
        }

        /// <summary>
        /// Extension point called when the data source has been updated.
        /// </summary>
        protected virtual void OnSettingsBundleChanged()
        {
        }

        #endregion
    }
}
