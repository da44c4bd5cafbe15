using Garletor.Desktop.ProductTelemetrics.Contracts;

namespace Garletor.Desktop.ProductTelemetrics.Repository.Contracts
{
	/// <summary>
	/// Stores the reports the product telemetrics service receives. The queued repository calls
	/// these methods by name on its worker thread, so names and signatures must stay as they are.
	/// </summary>
	public interface IProductTelemetricsRepository
	{
		void PersistTmData(TmData tmData);
	}
}
