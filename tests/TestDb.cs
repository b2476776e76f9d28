using System;
using System.Web.Configuration;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

// DataDirectory is one per AppDomain: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    /// <summary>
    /// A fresh database made from db/schema.sql in a new DataDirectory, named by the site's Web.config (copied beside the tests).
    /// </summary>
    public static class TestDb
    {
        /// <summary>
        /// Each call makes a new empty directory, so no test sees another's rows; .appPath and
        /// .appVPath let WebConfigurationManager read the copied Web.config.
        /// </summary>
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixlelin-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            return WebConfigurationManager.AppSettings["DbName"];
        }

        /// <summary>
        /// Runs sql on its own connection and returns the first value it reads.
        /// </summary>
        public static string Sql(string sql)
        {
            // The file is DbName plus ".db" in the current DataDirectory, so Sql follows the
            // latest Create.
            string file = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), WebConfigurationManager.AppSettings["DbName"] + ".db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                // ExecuteScalar runs all statements but returns only the first column of the first
                // row; no row becomes "".
                return Convert.ToString(new SqliteCommand(sql, connection).ExecuteScalar());
            }
        }
    }
}
