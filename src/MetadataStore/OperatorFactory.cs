using System;
using Operators;

namespace MetadataStore
{
    /// <summary>
    /// Shared factory of the operators that evaluate filter combinations.
    /// </summary>
    public sealed class OperatorFactory<T> : IOperatorFactory<T>
        where T : class
    {
        private static readonly Lazy<OperatorFactory<T>> singleton =
            new Lazy<OperatorFactory<T>>(() => new OperatorFactory<T>());

        /// <summary>
        /// Private so the only instance comes through GetInstance.
        /// </summary>
        private OperatorFactory()
        {
        }

        public IOperator<T> CreateAndOperator()
        {
            return new AndOperator<T>();
        }

        public IOperator<T> CreateOrOperator()
        {
            return new OrOperator<T>();
        }

        public IOperator<T> CreateXorOperator()
        {
            return new XorOperator<T>();
        }

        /// <summary>
        /// Gives the one instance for T, made on first access.
        /// </summary>
        public static OperatorFactory<T> GetInstance()
        {
            return singleton.Value;
        }
    }
}
