// Stand-in for the host's data layer Dot.StreamObject: entities, criteria and queries on a SQLite
// file through Mono.Data.Sqlite, with only the members that the panel and the stand-in call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Its columns are its properties marked [AttributeMapping]; "VARIABLE" is no table.
    /// </summary>
    public class EntityObject
    {
        public bool Verified { get; internal set; }

        internal static Dictionary<string, PropertyInfo> Columns(Type type)
        {
            return type.GetProperties()
                .Where(p => p.GetCustomAttribute<AttributeMapping>() != null && p.GetCustomAttribute<AttributeMapping>().TableName != "VARIABLE")
                .ToDictionary(p => p.GetCustomAttribute<AttributeMapping>().ColumnName);
        }

        internal static string TableOf(Type type)
        {
            return Columns(type).Values.First().GetCustomAttribute<AttributeMapping>().TableName;
        }

        /// <summary>
        /// The column that name gives, with or without "TABLE."; null when it is no column of the type.
        /// </summary>
        internal static string Column(Type type, string name)
        {
            int i = name.IndexOf('.');
            if (i >= 0 && name.Substring(0, i) != TableOf(type))
                return null;
            name = name.Substring(i + 1);
            return Columns(type).ContainsKey(name) ? name : null;
        }
    }

    /// <summary>
    /// A name-value row.
    /// </summary>
    public class VContexts
    {
        internal Dictionary<string, string> Values = new Dictionary<string, string>();

        public string this[string name]
        {
            get { return getValue(name); }
            set { Values[name] = value; }
        }

        public int Count
        {
            get { return Values.Count; }
        }

        public string getValue(string name)
        {
            string value;
            return Values.TryGetValue(name, out value) && value != null ? value : "";
        }

        public int getInteger(string name)
        {
            int value;
            return int.TryParse(getValue(name), out value) ? value : 0;
        }

        public bool getBoolean(string name)
        {
            return new[] { "Y", "YES", "TRUE", "1" }.Contains(getValue(name).ToUpperInvariant());
        }
    }

    public class LogisticException : Exception
    {
        public LogisticException(string name, string logistic, string refx) : base(logistic)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    /// <summary>
    /// Trace lines go to System.Diagnostics.Trace, never into the page.
    /// </summary>
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG;

        /// <summary>
        /// Trace reads its settings once; while a request is current it reads them through
        /// System.Web's configuration, which fails outside a web server, so they are read with no
        /// request current.
        /// </summary>
        static ZZTrace()
        {
            System.Web.HttpContext current = System.Web.HttpContext.Current;
            System.Web.HttpContext.Current = null;
            bool useGlobalLock = System.Diagnostics.Trace.UseGlobalLock;
            System.Web.HttpContext.Current = current;
        }

        public static void Debug(string file, string text)
        {
            if (IXLELIN_DEBUG_LOG)
                System.Diagnostics.Trace.WriteLine(file + ": " + text);
        }

        public static void Error(string file, string text)
        {
            System.Diagnostics.Trace.WriteLine(file + " ERROR: " + text);
        }

        public static void Error(string file, Exception ex)
        {
            Error(file, ex.ToString());
        }
    }

    /// <summary>
    /// The SQLite file dbName. A writeable context keeps one connection and runs its work in a
    /// transaction until Commit, RollBack or Close; any other opens a connection for each call, so
    /// it holds no lock between calls.
    /// </summary>
    public class StreamContext
    {
        private string _DbName;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        private Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();

        /// <summary>
        /// The values of the @p0, @p1, ... parameters of the statement that ZZQLite.Make wrote,
        /// bound by the next QueryRows.Open.
        /// </summary>
        internal List<object> Parameters = new List<object>();

        public bool Writeable { get; set; }

        public StreamContext(string dbName)
        {
            _DbName = dbName;
        }

        private T Run<T>(string sql, IList<object> values, Func<SqliteCommand, T> work)
        {
            SqliteConnection connection = _Connection ?? new SqliteConnection("Data Source=" + _DbName);
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();
                if (Writeable)
                {
                    _Connection = connection;
                    if (_Transaction == null)
                        _Transaction = connection.BeginTransaction();
                }
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.Transaction = _Transaction;
                    for (int i = 0; i < values.Count; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    return work(command);
                }
            }
            finally
            {
                if (!Writeable)
                    connection.Dispose();
            }
        }

        internal List<object[]> Select(string sql, IList<object> values, List<string> names)
        {
            return Run(sql, values, command =>
            {
                List<object[]> rows = new List<object[]>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        names.Add(reader.GetName(i));
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        internal List<VContexts> Query(string sql, params object[] values)
        {
            List<string> names = new List<string>();
            return Select(sql, values, names).Select(row =>
            {
                VContexts context = new VContexts();
                for (int i = 0; i < names.Count; i++)
                    context[names[i]] = Convert.ToString(row[i]);
                return context;
            }).ToList();
        }

        private int Execute(string sql, IList<object> values)
        {
            return Run(sql, values, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The primary key columns, from the table's own definition.
        /// </summary>
        internal List<string> PrimaryKeys(string table)
        {
            if (!_Keys.ContainsKey(table))
                _Keys[table] = Query("PRAGMA table_info(" + table + ")").Where(c => c.getInteger("pk") > 0)
                    .OrderBy(c => c.getInteger("pk")).Select(c => c["name"]).ToList();
            return _Keys[table];
        }

        public void Commit()
        {
            if (_Transaction != null)
                _Transaction.Commit();
            _Transaction = null;
        }

        public void RollBack()
        {
            if (_Transaction != null)
                _Transaction.Rollback();
            _Transaction = null;
        }

        public void Close()
        {
            RollBack();
            if (_Connection != null)
                _Connection.Dispose();
            _Connection = null;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            Dictionary<string, PropertyInfo> columns = EntityObject.Columns(criteria.EntityType);
            List<object> values = new List<object>();
            string where = criteria.Where.Build(values);
            string sql = "SELECT " + string.Join(", ", columns.Keys) + " FROM " + EntityObject.TableOf(criteria.EntityType)
                + (where == "" ? "" : " WHERE " + where)
                + (criteria.Orders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", criteria.Orders))
                + (criteria.Top > 0 ? " LIMIT " + criteria.Top : "");
            List<string> names = new List<string>();
            return Select(sql, values, names).Select(row =>
            {
                EntityObject entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                Fill(entity, names, row);
                return entity;
            }).ToList();
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).Cast<T>().ToList();
        }

        /// <summary>
        /// The first entity that the criteria find, or null.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        /// <summary>
        /// Fills the entity from the row of its primary key; Verified tells whether there was one.
        /// </summary>
        public void RetrieveEntity(EntityObject entity)
        {
            List<object> values = new List<object>();
            string table = EntityObject.TableOf(entity.GetType());
            List<string> names = new List<string>();
            List<object[]> rows = Select("SELECT * FROM " + table + " WHERE " + KeyClause(entity, values), values, names);
            if (rows.Count > 0)
                Fill(entity, names, rows[0]);
        }

        /// <summary>
        /// Updates a Verified entity by its primary key, else inserts it.
        /// </summary>
        public void SaveChanges(EntityObject entity)
        {
            Dictionary<string, PropertyInfo> columns = EntityObject.Columns(entity.GetType());
            string table = EntityObject.TableOf(entity.GetType());
            List<object> values = columns.Values.Select(p => p.GetValue(entity)).ToList();
            if (entity.Verified)
                Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Keys.Select((c, i) => c + " = @p" + i))
                    + " WHERE " + KeyClause(entity, values), values);
            else
                Execute("INSERT INTO " + table + " (" + string.Join(", ", columns.Keys) + ") VALUES ("
                    + string.Join(", ", columns.Keys.Select((c, i) => "@p" + i)) + ")", values);
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            List<object> values = new List<object>();
            Execute("DELETE FROM " + EntityObject.TableOf(entity.GetType()) + " WHERE " + KeyClause(entity, values), values);
        }

        private string KeyClause(EntityObject entity, List<object> values)
        {
            Dictionary<string, PropertyInfo> columns = EntityObject.Columns(entity.GetType());
            return string.Join(" AND ", PrimaryKeys(EntityObject.TableOf(entity.GetType())).Select(key =>
            {
                values.Add(columns[key].GetValue(entity));
                return key + " = @p" + (values.Count - 1);
            }));
        }

        private static void Fill(EntityObject entity, List<string> names, object[] row)
        {
            Dictionary<string, PropertyInfo> columns = EntityObject.Columns(entity.GetType());
            for (int i = 0; i < names.Count; i++)
            {
                if (columns.ContainsKey(names[i]) && row[i] != DBNull.Value)
                    columns[names[i]].SetValue(entity, Convert.ChangeType(row[i], columns[names[i]].PropertyType));
            }
            entity.Verified = true;
        }
    }

    public class CriteriaRetrieve
    {
        internal Type EntityType;
        internal Condition Where;
        internal List<string> Orders = new List<string>();

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
            Where = new Condition(entityType);
        }

        /// <summary>
        /// At most this many entities; 0 = all.
        /// </summary>
        public int Top { get; set; }

        public Condition NewCondition()
        {
            return Where;
        }

        public void OrderBy(string column, bool ascending)
        {
            column = EntityObject.Column(EntityType, column);
            if (column != null)
                Orders.Add(column + (ascending ? " ASC" : " DESC"));
        }
    }

    /// <summary>
    /// Its terms join with AND; its non-empty sub-conditions join with OR, and that group is AND-ed
    /// with the terms. A term counts only where its column is a column of the entity.
    /// </summary>
    public class Condition
    {
        private Type _EntityType;
        private List<Tuple<string, string, object>> _Terms = new List<Tuple<string, string, object>>();
        private List<Condition> _Subs = new List<Condition>();

        internal Condition(Type entityType)
        {
            _EntityType = entityType;
        }

        private void Add(string column, string op, object value)
        {
            column = EntityObject.Column(_EntityType, column);
            if (column != null)
                _Terms.Add(Tuple.Create(column, op, value));
        }

        public void Equals(string column, string value)
        {
            Add(column, "=", value);
        }

        public void GreaterThan(string column, string value)
        {
            Add(column, ">", value);
        }

        public void LessThan(string column, string value)
        {
            Add(column, "<", value);
        }

        /// <summary>
        /// The column holds the text: LIKE '%text%'.
        /// </summary>
        public void Expression(string column, string text)
        {
            Add(column, "LIKE", "%" + text + "%");
        }

        public Condition NewCondition()
        {
            Condition sub = new Condition(_EntityType);
            _Subs.Add(sub);
            return sub;
        }

        internal string Build(List<object> values)
        {
            List<string> parts = _Terms.Select(t =>
            {
                values.Add(t.Item3);
                return t.Item1 + " " + t.Item2 + " @p" + (values.Count - 1);
            }).ToList();
            List<string> subs = _Subs.Select(s => s.Build(values)).Where(s => s != "").ToList();
            if (subs.Count > 0)
                parts.Add("((" + string.Join(") OR (", subs) + "))");
            return string.Join(" AND ", parts);
        }
    }

    /// <summary>
    /// The rows of CommandText, read at Open with the parameters that the statement left on the
    /// context.
    /// </summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Index;

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public string CommandText { get; set; }

        /// <summary>
        /// At most this many rows; 0 = all.
        /// </summary>
        public int Top { get; set; }

        public void Open()
        {
            _Rows = _Trans.Select(CommandText, _Trans.Parameters, new List<string>());
            _Trans.Parameters = new List<object>();
            if (Top > 0 && _Rows.Count > Top)
                _Rows.RemoveRange(Top, _Rows.Count - Top);
            _Index = 0;
        }

        public bool EOF
        {
            get { return _Index >= _Rows.Count; }
        }

        public object this[int i]
        {
            get { return _Rows[_Index][i]; }
        }

        public void MoveNext()
        {
            _Index++;
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }

    /// <summary>
    /// Rows of named values, each with its PK_DATA.
    /// </summary>
    public class Wxf
    {
        private VContexts _Row;

        public List<string> Columns { get; } = new List<string>();
        public List<VContexts> Rows { get; } = new List<VContexts>();

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping mapping)
        {
            Columns.Add(mapping.Name);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new VContexts();
        }

        public object this[string name]
        {
            set { _Row[name] = Convert.ToString(value); }
        }

        public string PK_DATA
        {
            set { _Row["PK_DATA"] = value; }
        }

        public void Update()
        {
            Rows.Add(_Row);
        }
    }
}
