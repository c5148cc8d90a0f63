using System;

namespace MetadataStore
{
    /// <summary>
    /// Carries the metadata that was added.
    /// </summary>
    public class DataAddedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Made from the added item.
        /// </summary>
        public DataAddedEventArgs(T metadata)
        {
            Metadata = metadata;
        }

        /// <summary>
        /// The added item.
        /// </summary>
        public T Metadata { get; private set; }
    }
}
