namespace MetadataStore
{
    /// <summary>
    /// Filter that checks items in memory and gives the query condition that selects them in the database.
    /// </summary>
    public interface IFilter<T>
        where T : class
    {
        /// <summary>
        /// Returns whether the given item meets this filter's condition.
        /// </summary>
        bool Check(T item);

        /// <summary>
        /// Returns the condition text that selects the matching rows.
        /// </summary>
        string GetQueryCondition();
    }
}
