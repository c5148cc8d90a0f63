using System;
using System.Collections.Generic;

namespace MetadataStore
{
    /// <summary>
    /// Store that keeps metadata items and hands them back in batches through events.
    /// </summary>
    public interface IMetadataStore<TMetadata>
        where TMetadata : class
    {
        /// <summary>
        /// Raised with each batch of fetched items.
        /// </summary>
        event EventHandler<DataFetchedEventArgs<TMetadata>> DataFetched;

        /// <summary>
        /// Raised when a fetch has ended.
        /// </summary>
        event EventHandler DataFetchingCompleted;

        /// <summary>
        /// Raised when an item has been added.
        /// </summary>
        event EventHandler<DataAddedEventArgs<TMetadata>> DataAdded;

        /// <summary>
        /// Aborts the ongoing fetching of records.
        /// </summary>
        void AbortFetchingRecords();

        /// <summary>
        /// Adds the given metadata.
        /// </summary>
        void AddMetadata(TMetadata metadata, Boolean raiseEvent = true);

        /// <summary>
        /// Removes all the given metadata entries.
        /// </summary>
        void RemoveMetadata(IEnumerable<TMetadata> metadatas);

        /// <summary>
        /// Removes the entries that match the filter.
        /// </summary>
        void RemoveMetadata(IFilter<TMetadata> filter);

        /// <summary>
        /// Updates the entries that match the filter with the given metadata.
        /// </summary>
        void UpdateMetadata(TMetadata metadata, IFilter<TMetadata> filter);

        /// <summary>
        /// Hands all the metadata to the event handlers, batchSize items at a time.
        /// </summary>
        void GetMetaDataAsync(Int32 batchSize);

        /// <summary>
        /// Hands the metadata that matches the filter to the event handlers, batchSize items at a time.
        /// </summary>
        void GetMetaDataAsync(IFilter<TMetadata> filter, Int32 batchSize);

        /// <summary>
        /// Creates the operators that combine filters.
        /// </summary>
        IOperatorFactory<TMetadata> OperatorFactory { get; }
    }
}
