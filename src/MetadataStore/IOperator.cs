namespace MetadataStore
{
    /// <summary>
    /// Logical operator that combines two filters.
    /// </summary>
    public interface IOperator<T>
        where T : class
    {
        /// <summary>
        /// Evaluates both filters against the item and combines their results.
        /// </summary>
        bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T item);
    }
}
