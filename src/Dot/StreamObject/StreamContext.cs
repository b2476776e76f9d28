using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using Ixlelin.Framework.Util;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    /// <summary>
    /// The SQLite file |DataDirectory|/name.db. Writeable: one connection and one transaction until Close;
    /// otherwise each call opens and closes its own connection.
    /// </summary>
    public class StreamContext
    {
        private string _DbName = "";
        private bool _Writeable = false;
        /// <summary>
        /// Both fields stay null until Writeable is set to true. Run checks _Connection to decide
        /// whether to reuse a connection.
        /// </summary>
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public StreamContext(string dbName)
        {
            _DbName = dbName;
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set
            {
                _Writeable = value;
                // Only the first true opens a connection. Setting false later leaves the
                // connection and transaction open until Close.
                if (_Writeable && _Connection == null)
                {
                    _Connection = Open();
                    _Transaction = _Connection.BeginTransaction(IsolationLevel.ReadCommitted);
                }
            }
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            string table;
            Dictionary<string, PropertyInfo> columns = Columns(criteria.EntityType, out table);
            List<object> args = new List<object>();
            // The condition adds its values to args first, so its placeholders start at @p0.
            string where = criteria.Condition.ToSql(args);
            // A Top of 0 or less adds no LIMIT.
            string sql = "SELECT * FROM " + table
                + (where == "" ? "" : " WHERE " + where)
                + (criteria.Order == "" ? "" : " ORDER BY " + criteria.Order)
                + (criteria.Top > 0 ? " LIMIT " + criteria.Top : "");
            List<EntityObject> entitys = new List<EntityObject>();
            // Each row creates a new instance of the criteria's entity type through
            // Activator.CreateInstance, which needs a public parameterless constructor.
            Run(sql, args, record => entitys.Add(Fill((EntityObject)Activator.CreateInstance(criteria.EntityType), columns, record)));
            return entitys;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            // The cast throws InvalidCastException if the criteria's entity type is not a T.
            return RetrieveEntitys(criteria).ConvertAll(entity => (T)entity);
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            List<EntityObject> entitys = RetrieveEntitys(criteria);
            // Returns the first row in query order, or null when nothing matches; all matching
            // rows are still read first.
            return entitys.Count > 0 ? entitys[0] : null;
        }

        /// <summary>
        /// Fills the entity from the row with its key; Verified tells whether there was one.
        /// </summary>
        public void RetrieveEntity(EntityObject entity)
        {
            string table;
            Dictionary<string, PropertyInfo> columns = Columns(entity.GetType(), out table);
            List<object> args = new List<object>();
            // Key values are bound from the entity's current property values.
            string key = KeyClause(table, entity, columns, args);
            // Verified is cleared here and only Fill sets it again, so it ends true only when a
            // row with this key was read.
            entity.Verified = false;
            Run("SELECT * FROM " + table + " WHERE " + key, args, record => Fill(entity, columns, record));
        }

        /// <summary>
        /// UPDATE by key when the entity is Verified, else INSERT.
        /// </summary>
        public void SaveChanges(EntityObject entity)
        {
            string table;
            Dictionary<string, PropertyInfo> columns = Columns(entity.GetType(), out table);
            List<object> args = new List<object>();
            List<string> names = new List<string>(columns.Keys);
            List<string> places = new List<string>();
            List<string> sets = new List<string>();
            // Every mapped column, key columns included, gets one value in args. places and sets
            // use the same placeholder, so the third column is @p2 in both.
            foreach (string name in names)
            {
                places.Add("@p" + args.Count);
                sets.Add(name + " = @p" + args.Count);
                args.Add(ToColumn(columns[name].GetValue(entity, null)));
            }
            if (entity.Verified)
            {
                // KeyClause runs after the SET values are already in args, so key placeholders
                // continue the numbering; with three columns, the first key is @p3.
                Run("UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + KeyClause(table, entity, columns, args), args, null);
            }
            else
            {
                Run("INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", places) + ")", args, null);
            }
            // After an INSERT the entity counts as stored, so the next SaveChanges issues an
            // UPDATE.
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            string table;
            Dictionary<string, PropertyInfo> columns = Columns(entity.GetType(), out table);
            List<object> args = new List<object>();
            Run("DELETE FROM " + table + " WHERE " + KeyClause(table, entity, columns, args), args, null);
        }

        public void Commit()
        {
            // Commit and RollBack need the transaction that Writeable = true opens. Each starts a
            // fresh transaction at once, so later calls still run inside one.
            _Transaction.Commit();
            _Transaction = _Connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public void RollBack()
        {
            _Transaction.Rollback();
            _Transaction = _Connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Rolls back what was not committed and closes the connection.
        /// </summary>
        public void Close()
        {
            if (_Connection != null)
            {
                _Transaction.Dispose();
                _Connection.Dispose();
                // Clearing _Connection lets a later Writeable = true open a new connection, and
                // makes Run open its own again.
                _Connection = null;
            }
        }

        /// <summary>
        /// Collects one VContexts per row, each built from the record while the reader is
        /// positioned on that row.
        /// </summary>
        internal List<VContexts> Query(string sql, params object[] args)
        {
            List<VContexts> rows = new List<VContexts>();
            Run(sql, args, record => rows.Add(new VContexts(record)));
            return rows;
        }

        /// <summary>
        /// The primary key columns of a table.
        /// </summary>
        internal List<string> Keys(string table)
        {
            List<string> keys = new List<string>();
            foreach (VContexts column in Query("PRAGMA table_info(" + table + ")"))
            {
                if (column.getInteger("pk") > 0)
                {
                    keys.Add(column.getValue("name"));
                }
            }
            return keys;
        }

        internal void Run(string sql, IList<object> args, Action<IDataRecord> onRow)
        {
            // Reuses the shared connection when Writeable opened one. Otherwise it opens a fresh
            // connection, which the finally block disposes.
            SqliteConnection connection = _Connection ?? Open();
            try
            {
                using (SqliteCommand command = new SqliteCommand(sql, connection, _Transaction))
                {
                    for (int i = 0; i < args.Count; i++)
                    {
                        // Parameter names follow list position, which matches the @p{args.Count}
                        // numbering the SQL builders use.
                        command.Parameters.AddWithValue("@p" + i, args[i]);
                    }
                    // The write statements are also sent through ExecuteReader with a null onRow.
                    // They return no rows, so the callback is not invoked.
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            onRow(reader);
                        }
                    }
                }
            }
            finally
            {
                if (connection != _Connection)
                {
                    connection.Dispose();
                }
            }
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=|DataDirectory|/" + _DbName + ".db");
            connection.Open();
            return connection;
        }

        private string KeyClause(string table, EntityObject entity, Dictionary<string, PropertyInfo> columns, List<object> args)
        {
            List<string> terms = new List<string>();
            foreach (string key in Keys(table))
            {
                terms.Add(key + " = @p" + args.Count);
                // A key column with no mapped property throws KeyNotFoundException. Key values
                // pass through ToColumn, as SaveChanges values do, so both compare in the same
                // stored form.
                args.Add(ToColumn(columns[key].GetValue(entity, null)));
            }
            return string.Join(" AND ", terms);
        }

        private static Dictionary<string, PropertyInfo> Columns(Type type, out string table)
        {
            // Column names match case-insensitively, so a record field named "item_no" still finds
            // an ITEM_NO mapping.
            Dictionary<string, PropertyInfo> columns = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            table = "";
            foreach (PropertyInfo property in type.GetProperties())
            {
                AttributeMapping mapping = (AttributeMapping)Attribute.GetCustomAttribute(property, typeof(AttributeMapping));
                if (mapping != null)
                {
                    columns[mapping.ColumnName] = property;
                    // The table name comes from the last mapped property found. A type with no
                    // mapped properties leaves it as "".
                    table = mapping.TableName;
                }
            }
            return columns;
        }

        private static EntityObject Fill(EntityObject entity, Dictionary<string, PropertyInfo> columns, IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                PropertyInfo property;
                if (columns.TryGetValue(record.GetName(i), out property))
                {
                    Type type = property.PropertyType;
                    // NULL becomes "" for strings and the type's default otherwise, such as 0 or
                    // DateTime.MinValue. Other values are converted with the invariant culture, so
                    // a stored text "12.5" becomes decimal 12.5.
                    object value = record.IsDBNull(i)
                        ? (type == typeof(string) ? "" : Activator.CreateInstance(type))
                        : Convert.ChangeType(record.GetValue(i), type, CultureInfo.InvariantCulture);
                    property.SetValue(entity, value, null);
                }
            }
            // Set after the copy, which is how RetrieveEntity learns that a row was found.
            entity.Verified = true;
            return entity;
        }

        private static object ToColumn(object value)
        {
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // DateTime.MinValue, the value of an unset date, is stored as NULL, and Fill reads
                // NULL back as MinValue. Other dates become text in yyyy-MM-dd HH:mm:ss form.
                return date == DateTime.MinValue ? null : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            // Decimals become invariant-culture text, so 1.5m is stored as "1.5" under any thread
            // culture. Other values pass through unchanged.
            return value is decimal ? ((decimal)value).ToString(CultureInfo.InvariantCulture) : value;
        }
    }
}
