using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Conditions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The secure project condition follows the editor's active document: it holds for a translatable document of a
	/// project that is not secure, and not once a secure project's document is active.
	/// </summary>
	public class SecureProjectConditionTests
	{
		[Fact]
		public void TheConditionHoldsOnlyWhileTheActiveDocumentsProjectIsNotSecure()
		{
			var editor = new Mock<IEditorService>();
			editor.Setup(e => e.ActiveDocument).Returns(Document(false));
			var condition = new SecureProjectActiveDocumentCondition(editor.Object);
			Assert.True(condition.Value);

			var secure = Document(true);
			editor.Setup(e => e.ActiveDocument).Returns(secure);
			editor.Raise(e => e.ActiveDocumentChanged += null, secure);
			Assert.False(condition.Value);
		}

		static ITranslatableDocument Document(bool secureProject)
		{
			return Mock.Of<ITranslatableDocument>(d => d.Descriptor.Project == Mock.Of<IProject>(p => p.IsSecure == secureProject));
		}
	}
}
