/*
 * Builds where-clause constraints as a tree: an abstract base, an IN constraint that holds a list
 * of entities, and a binary node that joins two constraints with an operator, grown by chaining
 * And and Or calls.
 */
using Garletor.Core.Api.DataAccess;

namespace Garletor.Core.DataAccess
{
    public abstract class WhereConstraint<T>
    {
    }

    // Defined term for Table.Column IN (x, y, z) type statements.
    public class InConstraint<T> : UnaryConstraint<T> where T : Entity, new()
    {
        public T[] EntityList
        {
            get;
            set;
        }
    }

    public class BinaryConstraint<T> : WhereConstraint<T> where T : Entity, new()
    {
        public WhereConstraint<T> Lhs
        {
            get;
            set;
        }

        public WhereConstraint<T> Rhs
        {
            get;
            set;
        }

        public Where.BinaryOperator Op
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new node and leaves this one unchanged, so chains nest to the left:
        /// a.And(b).Or(c) gives Or(And(a, b), c).
        /// </summary>
        public BinaryConstraint<T> And(WhereConstraint<T> rhs)
        {
            return new BinaryConstraint<T>
            {
                Op = Where.BinaryOperator.opAnd,
                Lhs = this,
                Rhs = rhs
            };
        }

        public BinaryConstraint<T> Or(WhereConstraint<T> rhs)
        {
            return new BinaryConstraint<T>
            {
                Op = Where.BinaryOperator.opOr,
                Lhs = this,
                Rhs = rhs
            };
        }
    }
}
