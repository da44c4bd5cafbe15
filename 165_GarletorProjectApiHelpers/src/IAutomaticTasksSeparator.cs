namespace Garletor.ProjectApi.Helpers
{
    public interface IAutomaticTasksSeparator
    {
        // task templates before split
        IComplexTaskTemplate ComplexTaskTemplateBeforeSplit { get; }

        // task templates after split
        IComplexTaskTemplate ComplexTaskTemplateAfterSplit { get; }

        /// <summary>
        /// Fills both properties; read them after this call.
        /// </summary>
        void SeparateTasks(IProject project);
    }
}
