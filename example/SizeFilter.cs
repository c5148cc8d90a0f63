/*
 * Matches files strictly larger than a fixed size, both in memory through Check and in the
 * database through a condition text such as "Size > 100" for SizeFilter(100).
 */
using System.Globalization;
using MetadataStore.FBDB;

namespace Example
{
    /// <summary>
    /// Leaf filter: files larger than the given size.
    /// </summary>
    public sealed class SizeFilter : Filter<FileMetadata>
    {
        private readonly int size;

        public SizeFilter(int size)
        {
            this.size = size;
        }

        public override string ColumnName
        {
            get { return "Size"; }
        }

        public override bool Check(FileMetadata item)
        {
            return item.Size > size;
        }

        public override string GetQueryCondition()
        {
            // Invariant culture keeps the number text free of the current culture's formatting.
            return ColumnName + " > " + size.ToString(CultureInfo.InvariantCulture);
        }
    }
}
