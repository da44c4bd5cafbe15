using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Names a translation memory by its name in a container of a service.
	/// </summary>
	public class DefaultTranslationMemoryDescriptor : ITranslationMemoryDescriptor
	{
		public DefaultTranslationMemoryDescriptor(ITranslationMemoryService service, Container container, string name)
		{
			Service = service;
			Container = container;
			Name = name;
		}

		public ITranslationMemoryService Service { get; }

		public Container Container { get; }

		public string Name { get; }

		public TranslationMemorySetup GetTranslationMemorySetup()
		{
			return Service.GetTranslationMemoryFromName(Container, Name);
		}
	}
}
