namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// Told when a service call starts and ends, and how long it took.
	/// </summary>
	internal interface ICallContextLogger
	{
		void MethodStart(string methodName);

		void MethodEnd(string methodName, long elapsedMilliseconds);
	}
}
