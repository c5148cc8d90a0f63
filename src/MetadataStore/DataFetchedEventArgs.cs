using System;
using System.Collections.Generic;

namespace MetadataStore
{
    /// <summary>
    /// Carries one batch of fetched metadata.
    /// </summary>
    public class DataFetchedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Copies the batch, since the store reuses its list after raising the event.
        /// </summary>
        public DataFetchedEventArgs(IEnumerable<T> batch)
        {
            Metadata = new List<T>(batch).AsReadOnly();
        }

        /// <summary>
        /// The items of the batch.
        /// </summary>
        public IList<T> Metadata { get; private set; }
    }
}
