/*
 * Wraps another operator and forwards both evaluation and text form to it, so any IOperator can
 * serve where an OperatorBase is required.
 */
using MetadataStore;
using Operators;

namespace QueryFilters
{
    internal sealed class OperatorFilter<TEntity> : OperatorBase<TEntity> where TEntity : class
    {
        private readonly IOperator<TEntity> _operator;

        public OperatorFilter(IOperator<TEntity> op)
        {
            this._operator = op;
        }

        public override bool Evaluate(IFilter<TEntity> filter, IFilter<TEntity> nextFilter, TEntity currentEntity)
        {
            // Arguments pass through unchanged, so results always match the wrapped operator's.
            return _operator.Evaluate(filter, nextFilter, currentEntity);
        }

        /// <summary>
        /// Gives the wrapped operator's text, as evaluation is delegated to it.
        /// </summary>
        public override string ToString()
        {
            return _operator.ToString();
        }
    }
}
