namespace Garletor.TranslationStudio.Editor.TQA
{
	/// <summary>
	/// Used to when invoking handling an event that requires refreshing the TQA view part.
	/// </summary>
	public delegate void TQAEventHandler(object sender, TQAEventArgs e);
}
