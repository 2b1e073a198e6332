/*
 * GetWhere runs one parameterized select. It copies each column into the property of the same
 * name, and turns a non-null Name_Id column into an instance of the Name property's type with only
 * its Id set. Save inserts or updates depending on Id and writes the new key back after an insert.
 * Delete removes one row by Id. Every command goes through the shared unit of work, which this
 * class does not commit.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Reads and writes T in the table named as its class: value-type and string properties are
    /// columns of the same name, a DomainObject property is the column "Property_Id".
    /// </summary>
    public class AbstractDAO<T> : IAbstractDAO<T> where T : DomainObject, new()
    {
        protected UnitOfWorkBase uow;

        public AbstractDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public virtual T GetById(long id)
        {
            return GetWhere("Id", id).FirstOrDefault();
        }

        /// <summary>
        /// The value is sent as a parameter. The column name is written into the SQL between
        /// quotes, so its spelling and case must match the column.
        /// </summary>
        internal List<T> GetWhere(string column, long value)
        {
            var items = new List<T>();
            using (var reader = uow.CreateCommand("select * from \"" + typeof(T).Name + "\" where \"" + column + "\" = @p0 order by \"Id\"", value).ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = Create(reader);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = reader.GetName(i);
                        // Database nulls become null before they are assigned. SetValue does not
                        // convert between unrelated types, so column types must fit the property
                        // types.
                        object cell = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        var property = item.GetType().GetProperty(name);
                        // A column that matches a writable property goes straight into it.
                        // Read-only properties such as Inspector.Inspectorate_Id fall through to
                        // the _Id rule.
                        if (property != null && property.CanWrite)
                        {
                            property.SetValue(item, cell);
                        }
                        else if (cell != null && name.EndsWith("_Id") && (property = item.GetType().GetProperty(name.Substring(0, name.Length - 3))) != null)
                        {
                            // For example, a GibddDeprivation_Id cell of 42 on an article becomes
                            // a new GibddDeprivation with only Id 42 set. The cell must be a long
                            // for the cast, and a null cell leaves the property unset.
                            var reference = (DomainObject)Activator.CreateInstance(property.PropertyType);
                            reference.Id = (long)cell;
                            property.SetValue(item, reference);
                        }
                    }
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Hook for choosing the instance for the reader's current row, before its columns are
        /// copied in.
        /// </summary>
        protected virtual T Create(DbDataReader reader)
        {
            return new T();
        }

        public void Save(T item)
        {
            var columns = new List<string>();
            var values = new List<object>();
            // Id and read-only properties are not written. Reference types other than string and
            // DomainObject, such as child lists, are skipped.
            foreach (var property in typeof(T).GetProperties().Where(x => x.CanWrite && x.Name != "Id"))
            {
                object value = property.GetValue(item);
                if (typeof(DomainObject).IsAssignableFrom(property.PropertyType))
                {
                    columns.Add("\"" + property.Name + "_Id\"");
                    // A null reference writes a null into the Property_Id column.
                    values.Add(value == null ? null : (object)((DomainObject)value).Id);
                }
                else if (property.PropertyType.IsValueType || property.PropertyType == typeof(string))
                {
                    columns.Add("\"" + property.Name + "\"");
                    values.Add(value);
                }
            }
            string table = "\"" + typeof(T).Name + "\"";
            // For example, an item with Id 0 is inserted. An item with Id 7 updates row 7, and if
            // no such row exists nothing changes and no error is raised.
            if (item.Id <= 0)
            {
                // Parameters are numbered in column order. For example, three columns give @p0,
                // @p1 and @p2.
                string sql = "insert into " + table + " (" + string.Join(", ", columns) + ") values (" + string.Join(", ", columns.Select((x, i) => "@p" + i)) + ") returning \"Id\"";
                item.Id = (long)uow.CreateCommand(sql, values.ToArray()).ExecuteScalar();
            }
            else
            {
                values.Add(item.Id);
                // The Id value was appended last, so with three columns the key parameter is @p3.
                string sql = "update " + table + " set " + string.Join(", ", columns.Select((x, i) => x + " = @p" + i)) + " where \"Id\" = @p" + columns.Count;
                uow.CreateCommand(sql, values.ToArray()).ExecuteNonQuery();
            }
        }

        public void Delete(T item)
        {
            // Removes only this one row. Rows that refer to it are not touched by this method.
            uow.CreateCommand("delete from \"" + typeof(T).Name + "\" where \"Id\" = @p0", item.Id).ExecuteNonQuery();
        }
    }
}
