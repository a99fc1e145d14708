// Stand-in for System.Data.OleDb and the Jet engine, which run on Windows only: it holds only the
// members that SelroNo.DAL calls and hands the real work to SQLite through Microsoft.Data.Sqlite.
// The Data Source of the connection string is opened as an existing SQLite file; the SQL goes to
// SQLite as it is, but for its '?' markers, which are numbered so that they bind by position.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// The parameter types that the DAL names.
    /// </summary>
    public enum OleDbType
    {
        Integer = 3
    }

    /// <summary>
    /// A value bound to one '?' marker, in the order the parameters were added; the name is not used.
    /// </summary>
    public class OleDbParameter
    {
        private bool integer;

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }

        /// <summary>
        /// An Integer parameter is converted when the command runs, so a non-numeric value fails then.
        /// </summary>
        public OleDbParameter(string name, OleDbType dbType)
        {
            integer = dbType == OleDbType.Integer;
        }

        public object Value { get; set; }

        internal object Bound()
        {
            return integer ? Convert.ToInt32(Value) : Value;
        }
    }

    /// <summary>
    /// A connection to the SQLite file named by the connection string's Data Source; the Provider is
    /// ignored. Connections are not pooled, so closing one releases the file.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder { ConnectionString = connectionString };
            sqlite = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = (string)given["Data Source"],
                Mode = SqliteOpenMode.ReadWrite,
                Pooling = false
            }.ToString());
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }

        /// <summary>
        /// Closing rolls back a transaction that was not committed.
        /// </summary>
        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    /// <summary>
    /// A transaction begun on an OleDbConnection.
    /// </summary>
    public class OleDbTransaction
    {
        internal SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite)
        {
            this.sqlite = sqlite;
        }

        public void Commit()
        {
            sqlite.Commit();
        }
    }

    /// <summary>
    /// One SQL statement with its parameters; the CommandType is always taken as text.
    /// </summary>
    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
            {
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Build())
            {
                return command.ExecuteScalar();
            }
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Build().ExecuteReader(behavior));
        }

        /// <summary>
        /// Numbers the '?' markers ?1, ?2, … and binds the parameters to them in the order they were
        /// added.
        /// </summary>
        private SqliteCommand Build()
        {
            SqliteCommand command = Connection.sqlite.CreateCommand();
            command.Transaction = Transaction == null ? null : Transaction.sqlite;
            string[] pieces = CommandText.Split('?');
            command.CommandText = pieces[0];
            for (int i = 1; i < pieces.Length; i++)
            {
                command.CommandText += "?" + i + pieces[i];
            }
            for (int i = 0; i < Parameters.Count; i++)
            {
                command.Parameters.AddWithValue("?" + (i + 1), Parameters[i].Bound());
            }
            return command;
        }
    }

    /// <summary>
    /// The rows of a query, read through the SQLite reader it holds.
    /// </summary>
    public class OleDbDataReader
    {
        internal SqliteDataReader sqlite;

        internal OleDbDataReader(SqliteDataReader sqlite)
        {
            this.sqlite = sqlite;
        }
    }

    /// <summary>
    /// Loads the rows of its select command into a DataSet.
    /// </summary>
    public class OleDbDataAdapter
    {
        private OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables.Add(srcTable);
            using (SqliteDataReader reader = selectCommand.ExecuteReader(CommandBehavior.Default).sqlite)
            {
                table.Load(reader);
            }
            return table.Rows.Count;
        }
    }
}
