/*
 * Combines two filters with logical and; Evaluate short-circuits, so the second filter is not
 * checked once the first fails, and ToString gives the joining text "AND".
 */
using MetadataStore;

namespace Operators
{
    /// <summary>
    /// Class that represents a logical and operator.
    /// </summary>
    internal sealed class AndOperator<T> : OperatorBase<T>
        where T : class
    {
        public override bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T item)
        {
            return firstFilter.Check(item) && secondFilter.Check(item);
        }

        public override string ToString()
        {
            return "AND";
        }
    }
}
