/*
 * Chooses a DPI algorithm from the OS version reported by the injected detector. Major 5, or major
 * 6 with a minor other than 2, gets the GetDeviceCaps-based legacy algorithm, and every other
 * version gets the monitor-based Shcore algorithm.
 */
namespace Garletor.Desktop.Common.Dpi
{
    public class DpiScalingService
    {
        private readonly IOsDetector _osDetector;

        public DpiScalingService(IOsDetector osDetector)
        {
            _osDetector = osDetector;
        }

        private const int Windows7_Major = 5;
        private const int Windows8_Major = 6;
        private const int Windows81_Minor = 2;

        public IDpiAlgorithm GetBestAlgorithm()
        {
			var major = _osDetector.MajorVersion;
			var minor = _osDetector.MinorVersion;

            // Example: version 6.2 falls through to DpiPerSystemAlgorithm, while 6.1 and 6.3 take
            // the legacy path.
            if (major == Windows7_Major || (major == Windows8_Major && minor != Windows81_Minor))
                return new DpiPerSystemLegacyAlgorithm();

            return new DpiPerSystemAlgorithm();
        }
    }
}
