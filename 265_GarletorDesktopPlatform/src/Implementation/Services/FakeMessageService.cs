/*
 * Stands in for IMessageService without showing any UI: every member, including the IsStarted
 * getter, throws NotImplementedException when reached. The three overloads taking an owner window
 * drop that owner and forward to their owner-less counterparts, so they throw the same way. Any
 * caller that resolves this implementation and asks a question or shows a message gets an
 * exception instead of a Buttons result.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// This attribute excludes the class from code coverage measurement.
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class FakeMessageService : IMessageService
	{
		/// <summary>
		/// Expression-bodied getter, so the exception is raised on each read rather than at
		/// construction.
		/// </summary>
		public bool IsStarted => throw new System.NotImplementedException();

		public Buttons AskQuestion(string question, string caption, Buttons buttons)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The returned tuple pairs the pressed button with whether the answer is to be remembered;
		/// here neither value is ever produced.
		/// </summary>
		public (Buttons selectedButtonPressed, bool isToBeRemembered) AskRepeatedQuestion(string question, string caption,
			Buttons buttons)
		{
			throw new System.NotImplementedException();
		}

		public Buttons AskYesNoCancelQuestion(string question)
		{
			throw new System.NotImplementedException();
		}

		public Buttons AskYesNoCancelQuestion(string question, string caption)
		{
			throw new System.NotImplementedException();
		}

		public Buttons AskYesNoQuestion(string question)
		{
			throw new System.NotImplementedException();
		}

		public Buttons AskYesNoQuestion(string question, string caption)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Both ShowError overloads without an owner throw directly; the owner overloads further
		/// down end up here.
		/// </summary>
		public void ShowError(string text)
		{
			throw new System.NotImplementedException();
		}

		public void ShowError(string text, string caption)
		{
			throw new System.NotImplementedException();
		}

		public void ShowInformation(string text)
		{
			throw new System.NotImplementedException();
		}

		public void ShowInformation(string text, string caption)
		{
			throw new System.NotImplementedException();
		}

		public void ShowInformation(string text, string caption, MessageBoxIcon icon)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowOkCancelError(string text)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowOkCancelWarning(string question)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowOkCancelWarning(string question, string caption)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowWarning(string warning)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowWarning(string warning, string caption)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowWarning(string text, string caption, Buttons buttons)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoCancelInformation(string text, string caption)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoCancelWarning(string text)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoCancelWarning(string text, string caption)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoError(string text)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoInformation(string text)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoWarning(string text)
		{
			throw new System.NotImplementedException();
		}

		public Buttons ShowYesNoWarning(string text, string caption)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Start and Stop throw too, so this service cannot be put through a start/stop lifecycle.
		/// </summary>
		public void Start()
		{
			throw new System.NotImplementedException();
		}

		public void Stop()
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The owner argument is ignored; the call lands in ShowError(string), which throws.
		/// </summary>
		public void ShowError(System.Windows.Forms.IWin32Window owner, string text) => ShowError(text);

		/// <summary>
		/// Forwards text and caption to ShowError(string, string), which throws.
		/// </summary>
		public void ShowError(System.Windows.Forms.IWin32Window owner, string text, string caption) => ShowError(text, caption);

		/// <summary>
		/// Forwards to ShowInformation(string), dropping the owner; that overload throws.
		/// </summary>
		public void ShowInformation(System.Windows.Forms.IWin32Window owner, string text) => ShowInformation(text);
	}
}
