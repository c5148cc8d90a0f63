/*
 * Sets up an in-memory SQLite database with a Files table, then runs each store job in turn
 * against the same rows, so each step's output depends on the steps before it. The handlers added
 * at the start print every batch, each completion and each added item for the whole run. One extra
 * handler is added around a single fetch to capture the item to update, and then removed. The
 * final handler aborts the last fetch from inside its first batch.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using DatabaseManagerSQLite;
using Metadata.Storage;
using MetadataStore;
using QueryConditions;

namespace Example
{
    /// <summary>
    /// Runs each job of the store once on an in-memory SQLite database and prints what it hands over.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            using (DMLManager dmlManager = new DMLManager("Data Source=:memory:"))
            using (SqliteMetadataStore<FileMetadata> store = new SqliteMetadataStore<FileMetadata>(dmlManager) { TableName = "Files" })
            {
                // The Files table is made through the same manager the store uses, because each
                // connection to :memory: opens its own empty database.
                using (SQLiteCommand command = new SQLiteCommand("CREATE TABLE Files (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Size INT);"))
                {
                    dmlManager.ExecuteNonQuery(command);
                }
                store.DataAdded += (sender, e) => Console.WriteLine("  added: " + e.Metadata);
                // Handlers run in the order they are added, so this one prints each batch before
                // any handler added later, such as the abort at the end.
                store.DataFetched += (sender, e) => Console.WriteLine("  batch: " + string.Join(", ", e.Metadata));
                store.DataFetchingCompleted += (sender, e) => Console.WriteLine("  completed");
                IOperatorFactory<FileMetadata> factory = store.OperatorFactory;
                SizeFilter over100 = new SizeFilter(100);
                SizeFilter over1000 = new SizeFilter(1000);

                Console.WriteLine("Add a few items");
                foreach (FileMetadata file in new[] { new FileMetadata { Name = "a.txt", Size = 50 }, new FileMetadata { Name = "b.txt", Size = 500 },
                                                      new FileMetadata { Name = "c.txt", Size = 5000 }, new FileMetadata { Name = "d.txt", Size = 150 } })
                {
                    store.AddMetadata(file);
                }

                Console.WriteLine("Fetch all in batches of two");
                // With four rows and batches of two, the expected output is two batches,
                // a.txt,b.txt and then c.txt,d.txt, followed by completed.
                store.GetMetaDataAsync(2);

                Console.WriteLine("Fetch by a filter: Size > 100");
                // A batch size of -1 hands over all matching rows in one batch, as the tests
                // expect: here b.txt (500), c.txt (5000) and d.txt (150), since 50 is not over
                // 100.
                store.GetMetaDataAsync(over100, -1);

                Console.WriteLine("Fetch by Size > 100 and Size > 1000");
                store.GetMetaDataAsync(new ColumnQueryFilter<FileMetadata>(over100, over1000, factory.CreateAndOperator()), -1);
                Console.WriteLine("Fetch by Size > 100 or Size > 1000");
                store.GetMetaDataAsync(new ColumnQueryFilter<FileMetadata>(over100, over1000, factory.CreateOrOperator()), -1);
                Console.WriteLine("Fetch by Size > 100 xor Size > 1000");
                // Only rows where exactly one side holds match: b.txt and d.txt pass Size > 100
                // but not Size > 1000, while c.txt passes both and is left out.
                store.GetMetaDataAsync(new ColumnQueryFilter<FileMetadata>(over100, over1000, factory.CreateXorOperator()), -1);

                Console.WriteLine("Update the item fetched by Size > 1000 to c2.txt of size 2000, then fetch all");
                List<FileMetadata> fetched = new List<FileMetadata>();
                EventHandler<DataFetchedEventArgs<FileMetadata>> collect = (sender, e) => fetched.AddRange(e.Metadata);
                store.DataFetched += collect;
                // The fetched list is read right after this call, so this relies on the batches
                // having been raised before the call returns; the only match is c.txt.
                store.GetMetaDataAsync(over1000, -1);
                store.DataFetched -= collect;
                fetched[0].Name = "c2.txt";
                fetched[0].Size = 2000;
                // Rows that match Size > 1000 take the values of fetched[0], so c.txt becomes
                // c2.txt with size 2000, which still matches the filter.
                store.UpdateMetadata(fetched[0], over1000);
                store.GetMetaDataAsync(-1);

                Console.WriteLine("Remove the items given: " + fetched[0] + ", then fetch all");
                store.RemoveMetadata(fetched);
                store.GetMetaDataAsync(-1);

                Console.WriteLine("Remove by a filter: Size > 100, then fetch all");
                // With c2.txt already removed, b.txt (500) and d.txt (150) match, which leaves
                // only a.txt.
                store.RemoveMetadata(over100);
                store.GetMetaDataAsync(-1);

                Console.WriteLine("Add two more, then abort a fetch in batches of one after its first batch");
                store.AddMetadata(new FileMetadata { Name = "e.txt", Size = 10 });
                store.AddMetadata(new FileMetadata { Name = "f.txt", Size = 20 });
                // This handler stays subscribed to the end; because it was added last, it runs
                // after the printing handler, so the first batch, a.txt, is printed before the
                // fetch is aborted.
                store.DataFetched += (sender, e) => store.AbortFetchingRecords();
                store.GetMetaDataAsync(1);
            }
        }
    }
}
