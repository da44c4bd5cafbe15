/*
 * Wraps an integration view part descriptor as a plugin view part reference and exposes the
 * descriptor's Z index.
 */
namespace Garletor.Desktop.Platform.Implementation.Integration
{
	internal class IntegrationPluginViewPartReference : PluginViewPartReference
	{
		private readonly IntegrationViewPartDescriptor _descriptor;

		public IntegrationPluginViewPartReference(IView view, IntegrationViewPartDescriptor descriptor) : base(view, descriptor)
		{
			_descriptor = descriptor;
		}

		/// <summary>
		/// Reads and writes straight through to the descriptor, so the reference holds no copy of
		/// the value.
		/// </summary>
		public uint ZIndex { get { return _descriptor.ZIndex; } set { _descriptor.ZIndex = value; } }
	}
}
