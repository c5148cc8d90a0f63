using System;
using System.Data;
using System.Data.SQLite;

namespace DatabaseManagerSQLite
{
    /// <summary>
    /// SQLite database handle: opens one connection and keeps it for its life, so an in-memory
    /// database lasts as long as the manager.
    /// </summary>
    public sealed class DMLManager : IDMLManager, IDisposable
    {
        private readonly SQLiteConnection connection;

        /// <summary>
        /// Opens the database the connection string names.
        /// </summary>
        public DMLManager(string connectionString)
        {
            connection = new SQLiteConnection(connectionString);
            connection.Open();
        }

        public int ExecuteNonQuery(SQLiteCommand command)
        {
            command.Connection = connection;
            return command.ExecuteNonQuery();
        }

        public DataSet FillDataSet(SQLiteCommand command)
        {
            command.Connection = connection;
            DataSet dataSet = new DataSet();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        public void Dispose()
        {
            connection.Close();
        }
    }
}
