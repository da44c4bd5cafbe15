using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	/// <summary>
	/// The representation of a chart label.
	/// </summary>
	public class ChartLabel : Component
	{
		#region Private Memebrs
		/// <summary>
		/// The run collection.
		/// </summary>
		ContainerStream _runCollection;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the run collection.
		/// </summary>
		/// <value>The run collection.</value>
		public ContainerStream RunCollection
		{
			get
			{
				return _runCollection;
			}

			set
			{
				_runCollection = value;
			}
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// SetContext Method. This method set the context type based on the type value
		/// </summary>
		/// <param name="contextName">Name of the context </param>
		/// <param name="value">context value</param>
		/// <returns>None</returns>
		public override void SetContext(string contextName, Resource value)
		{
			// A "ContainerStream" context gets a fresh, unattached stream each time, while the
			// label collection context reuses one stream so runs keep accumulating into
			// RunCollection.
			if (contextName.Equals("ContainerStream"))
			{
				value = new ContainerStream();
			}
			else if (contextName.Equals(FactoryConst.CHART_LABEL_COLLECTION))
			{
				// The run collection is created lazily on first use and then shared by every later
				// call for this context name.
				if (_runCollection == null)
				{
					_runCollection = new ContainerStream();
				}

				value = _runCollection;
			}

			// Any other context name stores the passed value unchanged as the current context
			// object.
			_contextObj = value;
		}
		#endregion
	}
}
