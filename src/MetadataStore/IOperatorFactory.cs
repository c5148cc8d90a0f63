namespace MetadataStore
{
    /// <summary>
    /// Creates the operators that combine filters.
    /// </summary>
    public interface IOperatorFactory<T>
        where T : class
    {
        /// <summary>
        /// Creates a logical and operator.
        /// </summary>
        IOperator<T> CreateAndOperator();

        /// <summary>
        /// Creates a logical or operator.
        /// </summary>
        IOperator<T> CreateOrOperator();

        /// <summary>
        /// Creates a logical xor operator.
        /// </summary>
        IOperator<T> CreateXorOperator();
    }
}
