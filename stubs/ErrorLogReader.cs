// Stand-in for the log database reader, ErrorLogReader, through which the event viewer reads and
// deletes the ErrorLog rows of the IDRS database. The real one runs on SQL Server; this one runs
// on PostgreSQL through Npgsql, and turns the T-SQL that PostgreSQL lacks (SELECT TOP n and
// #temporary tables) into PostgreSQL's own forms.

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace Intermec.Log
{
    public class ErrorLogReader
    {
        private string connectionString;
        private string statement;
        private string parameterName;
        private object parameterValue;

        /// <summary>
        /// Takes "Server=...;Database=...;Integrated Security=SSPI;". The server is the folder of
        /// PostgreSQL's Unix socket, and integrated security is the OS user by peer authentication.
        /// </summary>
        public void Connect(string connection)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connection;
            NpgsqlConnectionStringBuilder postgres = new NpgsqlConnectionStringBuilder();
            postgres.Host = (string)given["Server"];
            postgres.Database = (string)given["Database"];
            postgres.Username = Environment.UserName;
            connectionString = postgres.ConnectionString;
        }

        /// <summary>
        /// Keeps the statement for the next ReadCount, ReadTable or Execute.
        /// </summary>
        public void Query(string sql)
        {
            Query(sql, null, null);
        }

        /// <summary>
        /// As Query(sql), with one value for the parameter name in the statement. Like SQL Server,
        /// the database converts the value to the type of what it is compared with.
        /// </summary>
        public void Query(string sql, string name, object value)
        {
            statement = sql;
            parameterName = name;
            parameterValue = value;
        }

        public bool ReadCount(ref int count)
        {
            object read = null;
            bool done = run(delegate(NpgsqlCommand cmd) { read = cmd.ExecuteScalar(); });
            if (done)
            {
                count = Convert.ToInt32(read);
            }
            return done;
        }

        /// <summary>
        /// Fills the table with the rows of the statement. The columns keep the spelling that the
        /// statement gives them, where PostgreSQL gives them back in lower case.
        /// </summary>
        public bool ReadTable(DataTable table)
        {
            if (!run(delegate(NpgsqlCommand cmd) { new NpgsqlDataAdapter(cmd).Fill(table); }))
            {
                return false;
            }
            foreach (DataColumn column in table.Columns)
            {
                Match spelled = Regex.Match(statement, @"\b" + Regex.Escape(column.ColumnName) + @"\b", RegexOptions.IgnoreCase);
                if (spelled.Success)
                {
                    column.ColumnName = spelled.Value;
                }
            }
            return true;
        }

        public bool Execute()
        {
            return run(delegate(NpgsqlCommand cmd) { cmd.ExecuteNonQuery(); });
        }

        /// <summary>
        /// Runs the kept statement on a connection of its own, closed after it. False on any
        /// database error.
        /// </summary>
        private bool run(Action<NpgsqlCommand> work)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
                {
                    connection.Open();
                    work(command(connection));
                }
                return true;
            }
            catch (DbException)
            {
                return false;
            }
        }

        private NpgsqlCommand command(NpgsqlConnection connection)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(toPostgres(statement), connection);
            if (parameterName != null)
            {
                NpgsqlParameter parameter = new NpgsqlParameter(parameterName, NpgsqlDbType.Unknown);
                parameter.Value = parameterValue;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }

        /// <summary>
        /// "into #t" becomes "INTO TEMP t" and "#t" becomes "t". "SELECT TOP n" loses "TOP n" and
        /// gets "LIMIT n" at the end of that SELECT: before the parenthesis that closes it, or
        /// before a ";" or the end of the text. Quoted literals are left as they are.
        /// </summary>
        private static string toPostgres(string sql)
        {
            List<string> quoted = new List<string>();
            string text = Regex.Replace(sql, "'(?:[^']|'')*'", delegate(Match m)
            {
                quoted.Add(m.Value);
                return "'" + (quoted.Count - 1) + "'";
            });
            text = Regex.Replace(text, @"\binto\s+#", "INTO TEMP ", RegexOptions.IgnoreCase).Replace("#", "");

            Match top;
            while ((top = Regex.Match(text, @"\bSELECT\s+TOP\s+(-?\d+)\s", RegexOptions.IgnoreCase)).Success)
            {
                int depth = 0;
                int end = top.Index;
                while (end < text.Length && !(depth == 0 && (text[end] == ')' || text[end] == ';')))
                {
                    if (text[end] == '(')
                    {
                        depth++;
                    }
                    else if (text[end] == ')')
                    {
                        depth--;
                    }
                    end++;
                }
                text = text.Substring(0, top.Index) + "SELECT " + text.Substring(top.Index + top.Length, end - top.Index - top.Length)
                    + " LIMIT " + top.Groups[1].Value + text.Substring(end);
            }

            return Regex.Replace(text, @"'(\d+)'", delegate(Match m) { return quoted[int.Parse(m.Groups[1].Value)]; });
        }
    }
}
