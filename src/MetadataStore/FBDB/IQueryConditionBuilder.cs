namespace MetadataStore.FBDB
{
    /// <summary>
    /// Builds the query condition text of a filter.
    /// </summary>
    public interface IQueryConditionBuilder
    {
        /// <summary>
        /// Returns the condition text for the database provider.
        /// </summary>
        string GetQueryCondition();
    }
}
