using MetadataStore;

namespace Operators
{
    /// <summary>
    /// Class that represents a logical or operator.
    /// </summary>
    internal sealed class OrOperator<T> : OperatorBase<T>
        where T : class
    {
        public override bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T i)
        {
            return firstFilter.Check(i) || secondFilter.Check(i);
        }

        public override string ToString()
        {
            return "OR";
        }
    }
}
