/*
 * Leaf filter whose column name, condition text and in-memory check are all given by the caller,
 * so a test states each condition once for the database and once as a delegate.
 */
using System;
using MetadataStore.FBDB;

namespace MetadataStore.Tests
{
    /// <summary>
    /// A caller's leaf filter: one condition on one column of the Files table.
    /// </summary>
    public sealed class FileFilter : Filter<FileMetadata>
    {
        private readonly string columnName;
        private readonly string condition;
        /// <summary>
        /// Nothing ties this delegate to the condition text; the two must select the same items, or
        /// fetched rows and Check results will differ.
        /// </summary>
        private readonly Func<FileMetadata, bool> check;

        public FileFilter(string columnName, string condition, Func<FileMetadata, bool> check)
        {
            this.columnName = columnName;
            this.condition = condition;
            this.check = check;
        }

        public override string ColumnName
        {
            get { return columnName; }
        }

        public override bool Check(FileMetadata item)
        {
            return check(item);
        }

        public override string GetQueryCondition()
        {
            return condition;
        }
    }
}
