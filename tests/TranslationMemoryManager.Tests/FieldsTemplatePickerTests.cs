using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.Services;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels;
using Moq;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// The fields view of a server memory chooses its fields template on the memory's server through the server
	/// fields template picker, and then shows the template's fields, which can't be edited.
	/// </summary>
	public class FieldsTemplatePickerTests
	{
		[Fact]
		public void FieldsViewTakesTheTemplatePickedOnItsServerAndShowsItsFieldsReadOnly()
		{
			var viewModel = new FieldsViewModel();
			Assert.IsType<ServerBasedFieldsTemplatePicker>(viewModel.FieldsTemplatePicker);
			Assert.False(viewModel.PickFieldsTemplateCommand.CanExecute(null));

			var server = new TranslationProviderServer(new Uri("https://tm.example/"), new Mock<IServerBasedTranslationMemoryClient>().Object);
			var template = new Mock<IFieldsTemplate>();
			var fields = new FieldDefinitionCollection { new FieldDefinition("Client", FieldValueType.SingleString) };
			template.Setup(t => t.FieldDefinitions).Returns(fields);
			var picker = new Mock<ISeverBasedFieldsTemplatePicker>();
			picker.Setup(p => p.Pick(server, null)).Returns(template.Object);
			viewModel.FieldsTemplatePicker = picker.Object;
			viewModel.TranslationProviderServer = server;

			Assert.True(viewModel.PickFieldsTemplateCommand.CanExecute(null));
			viewModel.PickFieldsTemplateCommand.Execute(null);

			Assert.Same(template.Object, viewModel.FieldsTemplate);
			Assert.Equal("Client", Assert.Single(viewModel.Fields).Name);
			Assert.False(viewModel.CanEdit);
		}
	}
}
