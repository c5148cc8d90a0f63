namespace MetadataStore.FBDB
{
    /// <summary>
    /// Class that is used as base for all fields in the database.
    /// Class is marked as abstract, because it doesn't have implemented Check and GetQueryCondition functions.
    /// </summary>
    public abstract class Filter<T> : IFilter<T>, IQueryConditionBuilder
        where T : class
    {
        /// <summary>
        /// Returns whether the given item meets this filter's condition when it is checked in
        /// memory.
        /// </summary>
        public abstract bool Check(T item);

        /// <summary>
        /// Name of the column that GetQueryCondition refers to; each derived filter supplies it.
        /// </summary>
        public abstract string ColumnName { get; }

        /// <summary>
        /// Is used to build a query condition. To be used by database providers.
        /// </summary>
        /// <returns>Condition string with Column Name, value and provider specific clauses</returns>
        public abstract string GetQueryCondition();
    }
}
