/*
 * Tests each store job against a fresh in-memory SQLite database: xUnit makes a new instance for
 * each test, and its constructor creates the Files table and subscribes handlers that record every
 * fetched batch and each completion in events, in order. The helpers clear that log, run a fetch
 * with batch size -1, which the tests expect to yield one batch, and turn the result into
 * comma-joined names so assertions compare short strings. Each of the four shared filters pairs a
 * condition text with a matching delegate.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using DatabaseManagerSQLite;
using Metadata.Storage;
using QueryConditions;
using Xunit;

namespace MetadataStore.Tests
{
    /// <summary>
    /// Runs each job of the store on an in-memory SQLite database.
    /// </summary>
    public sealed class SqliteMetadataStoreTests : IDisposable
    {
        /// <summary>
        /// The time carries milliseconds, so the round-trip assertion catches any loss of precision
        /// in the stored value.
        /// </summary>
        private static readonly DateTime Created = new DateTime(2026, 12, 13, 10, 30, 15, 250);
        private static readonly FileFilter Medium = new FileFilter("Size", "Size > 100", f => f.Size > 100);
        private static readonly FileFilter Big = new FileFilter("Size", "Size > 1000", f => f.Size > 1000);
        private static readonly FileFilter NameA = new FileFilter("Name", "Name = 'a.txt'", f => f.Name == "a.txt");
        private static readonly FileFilter NameC = new FileFilter("Name", "Name = 'c.txt'", f => f.Name == "c.txt");

        private readonly DMLManager dmlManager = new DMLManager("Data Source=:memory:");
        private readonly SqliteMetadataStore<FileMetadata> store;
        /// <summary>
        /// Holds each batch as an IList of items and each completion as the string "completed", in
        /// the order they are raised.
        /// </summary>
        private readonly List<object> events = new List<object>();

        public SqliteMetadataStoreTests()
        {
            using (SQLiteCommand command = new SQLiteCommand(FileMetadata.CreateTable))
            {
                // The table must exist before any test touches the store, and it lives only as
                // long as this manager's connection.
                dmlManager.ExecuteNonQuery(command);
            }
            store = new SqliteMetadataStore<FileMetadata>(dmlManager) { TableName = "Files" };
            store.DataFetched += (sender, e) => events.Add(e.Metadata);
            store.DataFetchingCompleted += (sender, e) => events.Add("completed");
        }

        public void Dispose()
        {
            store.Dispose();
            // The store is disposed before the manager it was built on.
            dmlManager.Dispose();
        }

        private static FileMetadata File(string name, int size)
        {
            return new FileMetadata { Name = name, Size = size, Created = Created, Kind = FileKind.Image };
        }

        private void AddFiles()
        {
            foreach (FileMetadata file in new[] { File("a.txt", 50), File("b.txt", 500), File("c.txt", 5000), File("d.txt", 150) })
            {
                // Passing false keeps DataAdded quiet during setup; the rows are still inserted.
                store.AddMetadata(file, false);
            }
        }

        private IEnumerable<string> Log()
        {
            // A string entry is a completion marker and passes through unchanged; a batch becomes
            // its names joined by commas, for example "b.txt,c.txt", and a null name joins as
            // empty.
            return events.Select(e => e as string ?? string.Join(",", ((IList<FileMetadata>)e).Select(m => m.Name)));
        }

        private IList<FileMetadata> FetchAll()
        {
            events.Clear();
            store.GetMetaDataAsync(-1);
            // Takes the first log entry as all rows, which holds because -1 is expected to hand
            // over everything in one batch; the log is cleared again so later Log calls start
            // fresh.
            IList<FileMetadata> rows = (IList<FileMetadata>)events[0];
            events.Clear();
            return rows;
        }

        private string Names()
        {
            return string.Join(",", FetchAll().Select(m => m.Name));
        }

        private string Fetched(IFilter<FileMetadata> filter)
        {
            events.Clear();
            store.GetMetaDataAsync(filter, -1);
            return Log().First();
        }

        [Fact]
        public void AddMetadataInsertsRowAndRaisesDataAddedUnlessTold()
        {
            List<FileMetadata> added = new List<FileMetadata>();
            store.DataAdded += (sender, e) => added.Add(e.Metadata);
            FileMetadata first = File("a.txt", 50);

            store.AddMetadata(first);
            store.AddMetadata(File("b.txt", 500), false);

            Assert.Same(first, Assert.Single(added));
            // Both rows are stored even though only the first raised DataAdded, and the fresh
            // table numbers them from 1.
            Assert.Equal(new long[] { 1, 2 }, FetchAll().Select(m => m.Id));
        }

        [Fact]
        public void GetMetaDataAsyncHandsOverEveryRowInBatches()
        {
            // A culture with a decimal comma, together with a name holding a quote character and a
            // Ratio of 0.5, checks that values are stored and read back unchanged whatever the
            // current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            store.AddMetadata(new FileMetadata { Name = "it's.txt", Size = 7, Created = Created, Kind = FileKind.Text, Ratio = 0.5 });
            AddFiles();

            store.GetMetaDataAsync(2);
            // Five rows in batches of two arrive as 2, 2 and 1, then completion.
            Assert.Equal(new[] { "it's.txt,a.txt", "b.txt,c.txt", "d.txt", "completed" }, Log());

            FileMetadata read = FetchAll()[0];
            Assert.Equal(new object[] { 1L, "it's.txt", 7, Created, FileKind.Text, 0.5 },
                         new object[] { read.Id, read.Name, read.Size, read.Created, read.Kind, read.Ratio });

            store.GetMetaDataAsync(-1);
            Assert.Equal(new[] { "it's.txt,a.txt,b.txt,c.txt,d.txt", "completed" }, Log());
        }

        [Fact]
        public void GetMetaDataAsyncWithFilterHandsOverMatchingRows()
        {
            AddFiles();

            store.GetMetaDataAsync(Medium, 2);

            // Only b.txt (500), c.txt (5000) and d.txt (150) exceed 100, and they arrive split as
            // two and one.
            Assert.Equal(new[] { "b.txt,c.txt", "d.txt", "completed" }, Log());
        }

        [Fact]
        public void AbortFetchingRecordsStopsFurtherBatches()
        {
            AddFiles();
            store.DataFetched += (sender, e) => store.AbortFetchingRecords();

            store.GetMetaDataAsync(1);

            // The abort comes from inside the first batch handler, yet completion is still raised
            // and no second batch follows.
            Assert.Equal(new[] { "a.txt", "completed" }, Log());
        }

        [Fact]
        public void UpdateMetadataChangesOnlyMatchingRow()
        {
            AddFiles();
            FileMetadata b = FetchAll()[1];
            b.Name = null;
            b.Kind = FileKind.Text;

            // Filtering on Id confines the update to b.txt's row, so the other rows keep their
            // names and Image kind.
            store.UpdateMetadata(b, new FileFilter("Id", "Id = " + b.Id, f => f.Id == b.Id));

            IList<FileMetadata> rows = FetchAll();
            // The null name shows as an empty entry between commas.
            Assert.Equal("a.txt,,c.txt,d.txt", string.Join(",", rows.Select(m => m.Name)));
            Assert.Equal(new[] { FileKind.Image, FileKind.Text, FileKind.Image, FileKind.Image }, rows.Select(m => m.Kind));
        }

        [Fact]
        public void RemoveMetadataDeletesGivenItems()
        {
            AddFiles();
            store.AddMetadata(File(null, 9));
            IList<FileMetadata> rows = FetchAll();

            // Indexes 0, 2 and 4 are a.txt, c.txt and the null-named file added last, so b.txt and
            // d.txt remain.
            store.RemoveMetadata(new[] { rows[0], rows[2], rows[4] });

            Assert.Equal("b.txt,d.txt", Names());
            Assert.Throws<ArgumentNullException>(() => store.RemoveMetadata((IEnumerable<FileMetadata>)null));
        }

        [Fact]
        public void RemoveMetadataWithFilterDeletesMatchingRows()
        {
            AddFiles();

            store.RemoveMetadata(Medium);

            Assert.Equal("a.txt", Names());
        }

        [Fact]
        public void CombinedFiltersCheckItems()
        {
            IOperatorFactory<FileMetadata> factory = store.OperatorFactory;
            ColumnQueryFilter<FileMetadata> and = new ColumnQueryFilter<FileMetadata>(Medium, NameA, factory.CreateAndOperator());
            ColumnQueryFilter<FileMetadata> or = new ColumnQueryFilter<FileMetadata>(Big, NameA, factory.CreateOrOperator());
            ColumnQueryFilter<FileMetadata> xor = new ColumnQueryFilter<FileMetadata>(Medium, NameA, factory.CreateXorOperator());

            // a.txt at 500 meets both parts of the and, while b.txt at 500 fails NameA; for or,
            // a.txt at 50 meets NameA alone while b.txt at 50 meets neither; for xor, b.txt at 500
            // meets only Medium, while a.txt at 500 meets both and so fails.
            Assert.True(and.Check(File("a.txt", 500)));
            Assert.False(and.Check(File("b.txt", 500)));
            Assert.True(or.Check(File("a.txt", 50)));
            Assert.False(or.Check(File("b.txt", 50)));
            Assert.True(xor.Check(File("b.txt", 500)));
            Assert.False(xor.Check(File("a.txt", 500)));
        }

        [Fact]
        public void GetMetaDataAsyncWithCombinedFiltersHandsOverMatchingRows()
        {
            AddFiles();
            IOperatorFactory<FileMetadata> factory = store.OperatorFactory;
            ColumnQueryFilter<FileMetadata> or = new ColumnQueryFilter<FileMetadata>(NameA, Big, factory.CreateOrOperator());

            // Medium and NameC leaves c.txt; NameA or Big gives a.txt and c.txt; Medium xor NameC
            // gives b.txt and d.txt, since c.txt meets both and a.txt meets neither.
            Assert.Equal("c.txt", Fetched(new ColumnQueryFilter<FileMetadata>(Medium, NameC, factory.CreateAndOperator())));
            Assert.Equal("a.txt,c.txt", Fetched(or));
            Assert.Equal("(Name = 'a.txt') OR (Size > 1000)", or.GetQueryCondition());
            Assert.Equal("b.txt,d.txt", Fetched(new ColumnQueryFilter<FileMetadata>(Medium, NameC, factory.CreateXorOperator())));
            // A combined filter can itself be an operand: of a.txt and c.txt from the or, only
            // c.txt also exceeds 100.
            Assert.Equal("c.txt", Fetched(new ColumnQueryFilter<FileMetadata>(or, Medium, factory.CreateAndOperator())));
        }
    }
}
