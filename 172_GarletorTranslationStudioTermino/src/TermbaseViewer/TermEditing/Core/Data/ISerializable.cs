/*
 * Unrelated to System.Runtime.Serialization.ISerializable despite the name; state moves through an
 * IDataMap.
 */
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Core.Data
{
	public interface ISerializable
	{
		void load(IDataMap dataMap);

		void save(IDataMap dataMap);
	}
}
