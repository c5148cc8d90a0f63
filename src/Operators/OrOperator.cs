/*
 * Combines two filters with logical or; Evaluate short-circuits, so the second filter is not
 * checked once the first matches, and ToString gives the joining text "OR".
 */
using MetadataStore;

namespace Operators
{
    /// <summary>
    /// Class that represents a logical or operator.
    /// </summary>
    internal sealed class OrOperator<T> : OperatorBase<T>
        where T : class
    {
        public override bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T item)
        {
            return firstFilter.Check(item) || secondFilter.Check(item);
        }

        public override string ToString()
        {
            return "OR";
        }
    }
}
