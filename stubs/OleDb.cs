// Stand-in for System.Data.OleDb: Mono's OleDb throws NotImplementedException and the Access (Jet)
// engine the pages were written for cannot be had, so these classes hand the pages' SQL on to
// SQLite through Mono.Data.Sqlite. Only the members the pages call. OleDb rules kept: parameters
// bind by position whatever their names ('?' and '@Name' markers alike), a stored procedure runs
// as INSERT INTO [name] VALUES (?, ...) (a view with an INSTEAD OF INSERT trigger in the schema),
// database errors surface as OleDbException, and the IsolationLevel argument is accepted.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, VarChar = 200, LongVarChar = 201 }

    public class OleDbException : Exception
    {
        public OleDbException(Exception inner) : base(inner.Message, inner) { }
    }

    public class OleDbConnection
    {
        internal SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            try { Inner.Open(); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }

        public void Close()
        {
            Inner.Close();
        }

        /// <summary>
        /// The isolation level is ignored here, unlike OleDbConnection, which starts the
        /// transaction at that level.
        /// </summary>
        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(Inner.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction Inner;

        internal OleDbTransaction(SqliteTransaction inner) { Inner = inner; }

        public void Commit() { Inner.Commit(); }

        public void Rollback() { Inner.Rollback(); }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public object Value;

        /// <summary>
        /// Type and size are dropped here, while the OleDb parameter keeps them as OleDbType and
        /// Size.
        /// </summary>
        public OleDbParameter(string name, OleDbType type, int size)
        {
            ParameterName = name;
        }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter this[string name]
        {
            // An unknown name gives null in this stub, whereas the OleDb collection throws.
            get { return Find(p => p.ParameterName == name); }
        }

        public new OleDbParameter Add(OleDbParameter parameter)
        {
            base.Add(parameter);
            return parameter;
        }

        public OleDbParameter Add(string name, OleDbType type, int size = 0)
        {
            return Add(new OleDbParameter(name, type, size));
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter parameter = Add(name, OleDbType.VarChar);
            parameter.Value = value;
            return parameter;
        }
    }

    public class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbTransaction Transaction;
        public CommandType CommandType = CommandType.Text;
        public OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        // Every '?' or '@Name' outside quotes becomes a positional '?', bound in the collection's order.
        internal SqliteCommand ToSqlite()
        {
            string sql = CommandText;
            if (CommandType == CommandType.StoredProcedure)
            {
                sql = "INSERT INTO [" + CommandText + "] VALUES (" + string.Join(", ", Parameters.ConvertAll(p => "?")) + ")";
            }
            StringBuilder text = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"' || c == '[') quote = c == '[' ? ']' : c;
                else if (c == '@')
                {
                    while (i + 1 < sql.Length && (char.IsLetterOrDigit(sql[i + 1]) || sql[i + 1] == '_')) i++;
                    c = '?';
                }
                text.Append(c);
            }
            // The Transaction field is not handed on, so the command joins whatever transaction
            // the SQLite connection has open; OleDb throws instead when a connection with a
            // pending transaction runs a command whose Transaction is unset.
            SqliteCommand command = new SqliteCommand(text.ToString(), Connection.Inner);
            foreach (OleDbParameter p in Parameters)
            {
                command.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            }
            return command;
        }

        public int ExecuteNonQuery()
        {
            try { return ToSqlite().ExecuteNonQuery(); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }

        public object ExecuteScalar()
        {
            try { return ToSqlite().ExecuteScalar(); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }

        public OleDbDataReader ExecuteReader()
        {
            try { return new OleDbDataReader(ToSqlite().ExecuteReader()); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }
    }

    public class OleDbDataReader
    {
        private readonly DbDataReader inner;

        internal OleDbDataReader(DbDataReader reader) { inner = reader; }

        public object this[string name] { get { return inner[name]; } }

        public bool Read() { return inner.Read(); }

        public void Close() { inner.Close(); }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            command = new OleDbCommand(selectCommandText, connection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            try { return new SqliteDataAdapter(command.ToSqlite()).Fill(dataSet, srcTable); }
            catch (SqliteException ex) { throw new OleDbException(ex); }
        }
    }
}
