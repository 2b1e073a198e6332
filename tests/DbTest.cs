/*
 * Base for the database tests. The schema script runs once per test process, and then each test
 * gets its own unit of work and a freshly inserted inspectorate whose rights it acts with. The
 * insert helpers commit at once, so later reads through a second connection via Reread can see the
 * rows. Tests run one at a time because they share one database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IS.GTNExpert.BLL.Stealing.Tests
{
    /// <summary>
    /// The database loaded once from db/schema.sql; for each test a unit of work on it and a user
    /// of a new inspectorate.
    /// </summary>
    public abstract class DbTest : IDisposable
    {
        /// <summary>
        /// The STEALING_DB environment variable overrides the local default connection string.
        /// </summary>
        private static readonly string connectionString = Environment.GetEnvironmentVariable("STEALING_DB")
            ?? "Host=localhost;Username=postgres;Password=postgres;Database=stealing";
        /// <summary>
        /// Lazy runs the script only on first use, so it loads once no matter how many tests
        /// construct. It commits in a unit of work of its own.
        /// </summary>
        private static readonly Lazy<bool> schema = new Lazy<bool>(() =>
            {
                using (var load = new UnitOfWorkBase(connectionString))
                {
                    load.CreateCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"))).ExecuteNonQuery();
                    load.Commit();
                }
                return true;
            });
        protected static readonly QueryParamDeserialize query = new QueryParamDeserialize(string.Empty);
        protected readonly UnitOfWorkBase uow = new UnitOfWorkBase(connectionString);
        protected readonly long inspectorateId;
        protected readonly List<UserRights> rights;

        protected DbTest()
        {
            // Reading Value forces the schema load before the inserts below.
            _ = schema.Value;
            inspectorateId = Inspectorate("50");
            rights = Rights(inspectorateId);
        }

        protected static List<UserRights> Rights(long inspectorate_Id)
        {
            // A single rights entry whose inspector belongs to the given inspectorate; every other
            // field keeps its default.
            return new List<UserRights> { new UserRights { Inspector = new Inspector { Inspectorate = new Inspectorate { Id = inspectorate_Id } } } };
        }

        protected long Inspectorate(string code)
        {
            return Insert("insert into \"Inspectorate\" (\"Code\") values (@p0) returning \"Id\"", code);
        }

        protected long Physical(string surname)
        {
            return Insert("insert into \"Person\" (\"IsPhysical\", \"Surname\", \"Firstname\", \"Middlename\", \"BirthDate\") values (true, @p0, 'Иван', 'Петрович', '1980-05-01') returning \"Id\"", surname);
        }

        protected long Company(string name)
        {
            return Insert("insert into \"Person\" (\"IsPhysical\", \"Name\", \"Inn\") values (false, @p0, '7701234567') returning \"Id\"", name);
        }

        private long Insert(string sql, string value)
        {
            // Committing right after the insert makes the row visible to other connections, so a
            // later failing step cannot roll it back.
            var id = (long)uow.CreateCommand(sql, value).ExecuteScalar();
            uow.Commit();
            return id;
        }

        /// <summary>
        /// Reads in a new unit of work what the test's own has committed.
        /// </summary>
        protected static T Reread<T>(Func<UnitOfWorkBase, T> read)
        {
            // A separate connection sees only committed data, so this reads what actually reached
            // the database.
            using (var other = new UnitOfWorkBase(connectionString))
            {
                return read(other);
            }
        }

        public void Dispose()
        {
            uow.Dispose();
        }
    }
}
