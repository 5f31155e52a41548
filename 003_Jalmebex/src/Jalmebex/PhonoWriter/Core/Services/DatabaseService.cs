using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace Jalmebex.PhonoWriter.Core.Services
{
    /// <summary>
    /// Gives connections to one SQLite database file.
    /// </summary>
    public class DatabaseService
    {
        private readonly string _connectionString;

        /// <param name="file">SQLite database file</param>
        public DatabaseService(string file)
        {
            // Without pooling a closed connection releases the file, so the update service can
            // copy or replace it.
            _connectionString = new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString();
        }

        /// <summary>
        /// Opens a connection to the file; the caller disposes it.
        /// </summary>
        public SqliteConnection OpenConnection()
        {
            var connection = new SqliteConnection(_connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a query and reads each row.
        /// </summary>
        internal List<T> Query<T>(string sql, Func<SqliteDataReader, T> read, params (string Name, object Value)[] parameters)
        {
            var rows = new List<T>();

            using (var connection = OpenConnection())
            using (var command = Command(connection, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(read(reader));
            }

            return rows;
        }

        /// <summary>
        /// Runs statements that return no rows.
        /// </summary>
        internal void Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using (var connection = OpenConnection())
            using (var command = Command(connection, sql, parameters))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs an INSERT and returns the id of the new row.
        /// </summary>
        internal int Insert(string sql, params (string Name, object Value)[] parameters)
        {
            using (var connection = OpenConnection())
            using (var command = Command(connection, sql + "; SELECT last_insert_rowid()", parameters))
                return Convert.ToInt32(command.ExecuteScalar());
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, (string Name, object Value)[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;

            foreach (var parameter in parameters)
                command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);

            return command;
        }
    }
}
