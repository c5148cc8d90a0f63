using System.Data;
using System.Data.SQLite;

namespace DatabaseManagerSQLite
{
    /// <summary>
    /// Database handle that runs the store's commands.
    /// </summary>
    public interface IDMLManager
    {
        /// <summary>
        /// Runs a command that returns no rows.
        /// </summary>
        /// <returns>The number of rows affected</returns>
        int ExecuteNonQuery(SQLiteCommand command);

        /// <summary>
        /// Runs a query and returns its rows.
        /// </summary>
        DataSet FillDataSet(SQLiteCommand command);
    }
}
