using MetadataStore;
using System.Linq;

namespace Operators
{
    /// <summary>
    /// Basic operator class.
    /// Class is marked as abstract, because it doesn't have Evaluate implemented.
    /// Therefore it can't be instantiated.
    /// </summary>
    internal abstract class OperatorBase<T> : IOperator<T>
        where T : class
    {
        /// <summary>
        /// Method that evaluates two filter conditions using a specific operator that derives from OperatorBase.
        /// It uses an instance of an item as parameter and evaluates both conditions against that item.
        /// </summary>
        /// <param name="firstFilter">First filter by which filtering is done</param>
        /// <param name="secondFilter">Second filter by which filtering is done</param>
        /// <param name="item">Item that returned conditions are checked against</param>
        /// <returns>Returns the result of combining both conditions with the operator.</returns>
        public abstract bool Evaluate(IFilter<T> firstFilter, IFilter<T> secondFilter, T item);

        /// <summary>
        /// Every operator must give its own symbol, so a combined condition can show which operator
        /// joins its filters.
        /// </summary>
        public abstract override string ToString();
    } // class OperatorBase
}
