/*
 * Drives the document view part control with a mocked document that has one initialized view.
 * Setting Document should activate that view, and raising the document's Closed event should make
 * the view save its state. The control needs a user settings service from the global context. The
 * test registers a mock for the run and, in finally, puts back the earlier service or removes its
 * own.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The control of the editor's document view part (317), which shows a document's views: what it does when the
	/// document is shown and when it is closed.
	/// </summary>
	public class DocumentViewPartTests
	{
		[Fact]
		public void ADocumentsOnlyViewIsActivatedAndItsStateSavedWhenTheDocumentCloses()
		{
			GlobalServices.Context.TryGetService(out IUserSettingsService previous);
			// DefaultValue.Mock makes the settings service return mocks rather than null, so
			// SaveState receives a settings group.
			GlobalServices.Context.RegisterService(new Mock<IUserSettingsService> { DefaultValue = DefaultValue.Mock }.Object, typeof(IUserSettingsService));
			try
			{
				var view = new Mock<IDocumentView>();
				view.Setup(v => v.CreateControl()).Returns(new Control());
				var reference = new Mock<IDocumentViewReference>();
				reference.Setup(r => r.Id).Returns("source");
				reference.Setup(r => r.IsInitialized).Returns(true);
				reference.Setup(r => r.DocumentView).Returns(view.Object);
				var document = new Mock<IInternalDocument> { DefaultValue = DefaultValue.Mock };
				// The collection holds a single view reference, so it is the view that gets
				// activated.
				document.Setup(d => d.Views).Returns(new DocumentViewCollection(new List<IDocumentViewReference> { reference.Object }));

				using (var control = new PartControl())
				{
					control.Document = document.Object;
					document.Raise(d => d.Closed += null, document.Object);
				}

				view.Verify(v => v.OnActivate());
				view.Verify(v => v.SaveState(It.IsAny<ISettingsGroup>()));
			}
			finally
			{
				if (previous != null)
				{
					GlobalServices.Context.RegisterService(previous, typeof(IUserSettingsService));
				}
				else
				{
					GlobalServices.Context.UnregisterService(typeof(IUserSettingsService));
				}
			}
		}

		/// <summary>
		/// Concrete subclass of the abstract control, which only has to supply a site for each view
		/// reference; here each one is a bare mock.
		/// </summary>
		private class PartControl : AbstractInternalDocumentViewPartControl
		{
			protected override IDocumentViewSite CreateDocumentViewSite(IDocumentViewReference documentViewReference)
			{
				return new Mock<IDocumentViewSite>().Object;
			}
		}
	}
}
