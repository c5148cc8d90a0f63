using MetadataStore;
using Operators;
using System;

namespace OperatorWrappers
{
    /// <summary>
    /// Class that represents a logical or operator.
    /// </summary>
    internal sealed class OrOperator<T> : OperatorBase<T>
        where T : class
    {
        private readonly IOperator<T> baseOperator;

        /// <summary>
        /// The op argument is kept as given and not null-checked, so a null op fails only when
        /// Evaluate runs.
        /// </summary>
        public OrOperator(IOperator<T> op)
        {
            baseOperator = op;
        }

        /// <summary>
        /// Comparison function, or Condition checker.
        /// </summary>
        public override bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T item)
        {
            // The result depends entirely on the wrapped operator; this class adds no logic of its
            // own.
            return baseOperator.Evaluate(firstFilter, secondFilter, item);
        }

        public override string ToString()
        {
            return "OR";
        }
    } // class OrOperator
}
