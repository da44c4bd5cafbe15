/*
 * Base for the illustration consumers. Each Consume call stores the entity and fills a control
 * data object from the factory with four delegates bound to this instance's virtual checks and
 * actions. It then passes that object to IllustrationService.DisplayIllustrationProperties.
 * Subclasses override the checks and actions; the defaults report false and do nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class IllustrationConsumer
    {
        private readonly IllustrationControlDataObjectFactory _controlDataObjectFactory;
        private readonly IllustrationService _illustrationService;
        protected Entity Entity;

        public IllustrationConsumer(
            IllustrationControlDataObjectFactory controlDataObjectFactory,
            IllustrationService illustrationService)
        {
            _controlDataObjectFactory = controlDataObjectFactory;
            _illustrationService = illustrationService;
        }

        public virtual void Consume(Entity entity)
        {
            // Entity is set before the delegates are handed out. The overrides read this field
            // when they run, so they see the entity of the most recent Consume call.
            Entity = entity;
            var dataObject = _controlDataObjectFactory.GetIllustrationControlDataObject();
            InitializeIllustrationControlDataObject(dataObject);
            _illustrationService.DisplayIllustrationProperties(dataObject);
        }

        #region - protected virtual methods -

        protected virtual bool CanPerformActionOnStartTag()
        {
            return false;
        }

        protected virtual void ActionOnStartTag()
        {
        }

        protected virtual bool CanPerformActionOnEndTag()
        {
            return false;
        }

        protected virtual void ActionOnEndTag()
        {
        }

        #endregion

        #region - Private Methods -

        private void InitializeIllustrationControlDataObject(IllustrationControlDataObject dataObject)
        {
            // Method groups bind to the overrides of the instance's runtime type, so a subclass's
            // checks and actions are the ones invoked.
            dataObject.CanPerformStartAction = CanPerformActionOnStartTag;
            dataObject.StartAction = ActionOnStartTag;
            dataObject.CanPerformEndAction = CanPerformActionOnEndTag;
            dataObject.EndAction = ActionOnEndTag;
        }

        #endregion
    }
}
