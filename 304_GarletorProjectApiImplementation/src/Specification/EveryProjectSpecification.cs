using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.Implementation.Specification
{
    /// <summary>
    /// Satisfied by a project that every one of its specifications is satisfied by; they are asked in
    /// their order, and the first that fails ends the test.
    /// </summary>
    public class EveryProjectSpecification : IProjectOperationSpecification
    {
        private readonly List<IProjectOperationSpecification> _specifications;

        public EveryProjectSpecification(List<IProjectOperationSpecification> specifications)
        {
            _specifications = specifications;
        }

        public bool IsSatisfiedBy(IProject project)
        {
            return _specifications.All(specification => specification.IsSatisfiedBy(project));
        }
    }
}
