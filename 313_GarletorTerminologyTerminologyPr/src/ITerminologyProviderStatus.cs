/*
 * Reports whether a provider is connected, along with any error message.
 */
namespace Garletor.Terminology.TerminologyProvider.Core 
{ 
	public interface ITerminologyProviderStatus 
	{ 
		bool IsConnected { get; } 
		string ErrorMessage { get; } 
	} 
}
