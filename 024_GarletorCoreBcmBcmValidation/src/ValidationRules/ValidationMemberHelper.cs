using System;
using System.Linq.Expressions;

namespace Garletor.Core.Bcm.BcmValidation.ValidationRules
{
    /// <summary>
    /// Names members in a way the compiler checks.
    /// </summary>
    public static class ValidationMemberHelper
    {
        /// <summary>
        /// The name of the property or field the expression reads, e.g. "X" for () => A.X.
        /// </summary>
        public static string GetMemberNameOf<T>(Expression<Func<T>> memberExpression)
        {
            if (memberExpression.Body is MemberExpression member)
            {
                return member.Member.Name;
            }
            throw new ArgumentException("The expression does not read a member.", nameof(memberExpression));
        }
    }
}
