namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm
{
	/// <summary>
	/// A value shared by reference between a page and its view's model, so that what the view changes the page reads.
	/// </summary>
	public class Ref<T> : ObservableObject
	{
		private T _value;

		public Ref()
		{
		}

		public Ref(T value)
		{
			_value = value;
		}

		public T Value
		{
			get => _value;
			set => SetProperty(ref _value, value);
		}
	}
}
