using System;
using System.Collections.Generic;
using Npgsql;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// One open connection with one transaction, begun by the first command, and the writes staged
    /// to run at the commit.
    /// </summary>
    public class UnitOfWorkBase : IDisposable
    {
        private readonly NpgsqlConnection connection;
        private NpgsqlTransaction transaction;
        private readonly List<Action> stagedWrites = new List<Action>();

        public UnitOfWorkBase(string connectionString)
        {
            connection = new NpgsqlConnection(connectionString);
            connection.Open();
        }

        /// <summary>
        /// A command in the transaction; the values are its parameters @p0, @p1, …
        /// </summary>
        public NpgsqlCommand CreateCommand(string sql, params object[] values)
        {
            var command = new NpgsqlCommand(sql, connection, transaction ?? (transaction = connection.BeginTransaction()));
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        public void Stage(Action write)
        {
            stagedWrites.Add(write);
        }

        public void Commit()
        {
            foreach (Action write in stagedWrites)
            {
                write();
            }
            stagedWrites.Clear();
            if (transaction != null)
            {
                transaction.Commit();
                transaction = null;
            }
        }

        public void Rollback()
        {
            stagedWrites.Clear();
            if (transaction != null)
            {
                transaction.Rollback();
                transaction = null;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
