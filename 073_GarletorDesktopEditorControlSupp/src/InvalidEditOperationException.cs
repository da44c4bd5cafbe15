using System;

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// Thrown while an edit operation is checked, to refuse it; the document undoes the operation
	/// and tells its listeners why, with <see cref="Title"/> as the source of the message.
	/// </summary>
	[Serializable]
	public class InvalidEditOperationException : InvalidOperationException
	{
		public InvalidEditOperationException(string title, string message)
			: base(message)
		{
			Title = title;
		}

		protected InvalidEditOperationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			Title = info.GetString(nameof(Title));
		}

		public string Title { get; private set; }

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue(nameof(Title), Title);
		}
	}
}
