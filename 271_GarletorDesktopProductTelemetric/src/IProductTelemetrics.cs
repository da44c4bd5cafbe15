/*
 * WCF service contract exposing one operation that accepts a TmData record.
 */
using System.ServiceModel;

namespace Garletor.Desktop.ProductTelemetrics.Contracts
{
    [ServiceContract]
    public interface IProductTelemetrics
    {
        [OperationContract]
        void AddTmTelemetrics(TmData tmData);
    }
}
