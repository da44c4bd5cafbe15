namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// Class containing methods which can be used for working with terminology providers without
	/// impacting application lifetime semantics.
	/// 
	/// This means avoiding holding on to instances which wont be disposed until shutdown.
	/// 
	/// This also prevents having to pre-load various assemblies since loading is done on an
	/// as-needed basis instead.
	/// </summary>
	public interface ITermAccessProvider
	{
		/// <summary>
		/// Releases the terminology providers that were loaded on demand.
		/// </summary>
		void Dispose();
	}
}
