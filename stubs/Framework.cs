// Stand-in for the host's framework (Ixlelin.Framework, .Business and .Util): sessions, rights,
// settings, defaults and the query statements, on the stand-in's tables of stubs/Ixlelin.sql.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans;
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        /// <summary>
        /// The environment variable IXLELIN_DB, else Ixlelin.db.
        /// </summary>
        public static string DbName()
        {
            return Environment.GetEnvironmentVariable("IXLELIN_DB") ?? "Ixlelin.db";
        }

        /// <summary>
        /// The current request's field, "" when absent.
        /// </summary>
        public static string XRequest(string name)
        {
            return HttpContext.Current.Request[name] ?? "";
        }

        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }

    public class XConvert : BLogic
    {
        public string ToString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Splits text into pieces on Separator, each (Base64-decoded when DecodeBase64) a name and a
    /// value split on Separatorb: the layout of PK_DATA.
    /// </summary>
    public class Spliter
    {
        private string _Text;
        private VContexts _Values = new VContexts();

        public char Separator;
        public char Separatorb;
        public bool DecodeBase64;

        public Spliter(string text)
        {
            _Text = text;
        }

        public void Split()
        {
            foreach (string piece in _Text.Split(Separator))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(piece)) : piece;
                int i = pair.IndexOf(Separatorb);
                if (i >= 0)
                    _Values[pair.Substring(0, i)] = pair.Substring(i + 1);
            }
        }

        public string this[string name]
        {
            get { return _Values[name]; }
        }
    }
}

namespace Ixlelin.Framework
{
    public class XEventArgs
    {
        public int Top;
        public VContexts Data = new VContexts();
        public string UDEF_CODE = "";
        public string Events = "";
        public string STATUS_CODE = "";
        public string Sender = "";
    }

    /// <summary>
    /// The sign-in stand-in: the ZZLIVEBLOCK row of a session, empty when the session is unknown.
    /// </summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();

        public string DbName;

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string liveBlock]
        {
            get { return Session(new StreamContext(DbName), liveBlock); }
        }

        internal static VContexts Session(StreamContext trans, string liveBlock)
        {
            return trans.Query("SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", liveBlock).FirstOrDefault() ?? new VContexts();
        }
    }

    public class ZZDocsPermission : BLogic
    {
        /// <summary>
        /// True when ZZDOCSRIGHT grants the logon the right on the panel.
        /// </summary>
        public bool AccessRight(string uid, string logon, string right)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                uid, logon, right).Count > 0;
        }
    }

    /// <summary>
    /// The session's security codes; the stand-in has no row-level rights, so the conditions add
    /// no term.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME = "";
        public VContexts ACCESS_AUTH = new VContexts();

        public void DataAccessRight()
        {
            VContexts session = XLiveManagement.Session(Trans, ZZLiveBlock);
            ACCESS_AUTH = new VContexts();
            foreach (string name in new[] { "SECURITY_CODE1", "SECURITY_CODE2", "SECURITY_CODE3", "SECURITY_CODE4", "SECURITY_CODE5", "SECURITY_CODE6", "SECURITY_RIGHT" })
                ACCESS_AUTH[name] = session[name];
        }

        public void AccessCondition(Condition condition)
        {
        }

        public void UpdateCondition(Condition condition)
        {
        }

        public void DeleteCondition(Condition condition)
        {
        }
    }

    public class ZZDefault : BLogic
    {
        public string UID_CODE = "";

        /// <summary>
        /// value, else ZZDEFAULT's value for the panel's column, else value.
        /// </summary>
        public string getDefault(string column, string value)
        {
            if (!string.IsNullOrEmpty(value))
                return value;
            VContexts row = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column).FirstOrDefault();
            return row == null ? value : row["DEFAULT_VALUE"];
        }
    }

    public class ZZSetting : BLogic
    {
        public bool getBoolean(string code, string defaultValue)
        {
            VContexts row = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code).FirstOrDefault();
            return (row == null ? defaultValue : row["SETTING_VALUE"]).ToUpperInvariant() == "YES";
        }
    }

    public class ZZCOLUMN : BLogic
    {
        public bool PK_COLUMN_BIT;

        public void getDefault(string table, string column)
        {
            PK_COLUMN_BIT = Trans.PrimaryKeys(table).Contains(column);
        }
    }

    public class ZZHDKeyLib : BLogic
    {
    }

    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE = "";
        /// <summary>
        /// At most this many rows; 0 = all.
        /// </summary>
        public int Restrict;
        public ZZQLite oZZQLite;

        /// <summary>
        /// Loads the statement ZZSQL keeps under code.
        /// </summary>
        public void Process(string code)
        {
            VContexts row = Trans.Query("SELECT SQL_TEXT FROM ZZSQL WHERE USQL_CODE = @p0", code).First();
            oZZQLite = new ZZQLite(row["SQL_TEXT"], Restrict, Trans);
        }
    }

    /// <summary>
    /// A SELECT of TABLE.COLUMN items with the where clauses added to it; the values go in as
    /// parameters.
    /// </summary>
    public class ZZQLite
    {
        private string _SQL;
        private int _Restrict;
        private StreamContext _Trans;
        private List<string> _Where = new List<string>();
        private List<object> _Values = new List<object>();

        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public string SQLStatement = "";

        internal ZZQLite(string sql, int restrict, StreamContext trans)
        {
            _SQL = sql;
            _Restrict = restrict;
            _Trans = trans;
            string items = Regex.Match(sql, @"SELECT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value;
            foreach (string item in items.Split(','))
            {
                string[] names = item.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = names[0], ColumnName = names[1], Name = names[1] });
            }
        }

        private string Parameter(object value)
        {
            _Values.Add(value);
            return "@p" + (_Values.Count - 1);
        }

        /// <summary>
        /// One OR of the known columns of the ';' list columns, each LIKE '%text%'; nothing when
        /// columns or text is empty.
        /// </summary>
        public void AddXWhereClause(string group, string columns, string text)
        {
            if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(text))
                return;
            List<string> known = AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)
                .Where(c => columns.Split(';').Any(name => name == c || c.EndsWith("." + name))).ToList();
            if (known.Count > 0)
            {
                string like = Parameter("%" + text + "%");
                _Where.Add("(" + string.Join(" OR ", known.Select(c => c + " LIKE " + like)) + ")");
            }
        }

        internal void AddSimpleWhereClause(string table, string column, string value)
        {
            _Where.Add(table + "." + column + " = " + Parameter(value));
        }

        public void Make()
        {
            SQLStatement = _SQL + (_Where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Where))
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
            _Trans.Parameters = new List<object>(_Values);
        }
    }
}
