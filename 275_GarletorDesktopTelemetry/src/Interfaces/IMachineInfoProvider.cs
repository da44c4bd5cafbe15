/*
 * Contract for the machine details (memory, processor, screens, OS) reported with telemetry.
 */
namespace Garletor.Desktop.Telemetry.Interfaces
{
	public interface IMachineInfoProvider
	{
		string GetPhysicalMemory(string memory);

		string GetProcessorType();

		string GetScreenResolutionData();

		string GetWindowsFriendlyName();
	}
}
