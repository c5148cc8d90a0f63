/*
 * Joins two filters with an operator so one object can both test an entity in memory and emit
 * query text for the pair. Check passes both sides and the entity to the operator.
 * GetQueryCondition places the operator's string form between the two sides' texts.
 */
using System;
using MetadataStore;
using MetadataStore.FBDB;

namespace QueryConditions
{
    public sealed class ColumnQueryFilter<TEntity> : Filter<TEntity> where TEntity : class
    {
        private readonly IFilter<TEntity> _left;

        private readonly IOperator<TEntity> _operator;

        private readonly IFilter<TEntity> _right;

        public ColumnQueryFilter(IFilter<TEntity> left, IFilter<TEntity> right, IOperator<TEntity> op)
        {
            this._left = left;
            this._right = right;
            this._operator = op;
        }

        public override string ColumnName
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public override bool Check(TEntity entity)
        {
            // The operator decides how the two sides combine; this class evaluates neither side
            // itself.
            return _operator.Evaluate(_left, _right, entity);
        }

        public override string GetQueryCondition()
        {
            // Each side stays in parentheses, so a nested combination keeps its grouping.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}) {1} ({2})", GetCondition(_left), _operator, GetCondition(_right));
        }

        private static string GetCondition(IFilter<TEntity> filter)
        {
            // Each side must also implement IQueryConditionBuilder, or this cast throws
            // InvalidCastException.
            return ((IQueryConditionBuilder)filter).GetQueryCondition();
        }
    }
}
