/*
 * Gives one shared factory per T that wraps operators from MetadataStore.OperatorFactory<T>; the
 * OR path uses OrOperator, which forwards Evaluate to the wrapped operator and prints "OR".
 */
using MetadataStore;
using OperatorWrappers;
using QueryFilters;
using System;

namespace OperatorFactories
{
    /// <summary>
    /// Operator factory class
    /// </summary>
    internal sealed class OperatorFactoryProvider<T> : IOperatorFactory<T>
        where T : class
    {
        // Singleton
        private static Lazy<OperatorFactoryProvider<T>> singleton =
            new Lazy<OperatorFactoryProvider<T>>(() => new OperatorFactoryProvider<T>());

        /// <summary>
        /// Private, so the only instance comes from GetInstance.
        /// </summary>
        private OperatorFactoryProvider()
        {
        }

        public IOperator<T> CreateAndOperator()
        {
            return new OperatorFilter<T>(MetadataStore.OperatorFactory<T>.GetInstance().CreateAndOperator());
        }

        public IOperator<T> CreateOrOperator()
        {
            return new OrOperator<T>(MetadataStore.OperatorFactory<T>.GetInstance().CreateOrOperator());
        }

        public IOperator<T> CreateXorOperator()
        {
            return new OperatorFilter<T>(MetadataStore.OperatorFactory<T>.GetInstance().CreateXorOperator());
        }

        internal static OperatorFactoryProvider<T> GetInstance()
        {
            // Lazy builds the instance on first call, thread-safe by default, and returns that
            // same object afterwards.
            return singleton.Value;
        }
    }
}
