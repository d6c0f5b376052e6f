// Stand-in for Microsoft SQL Server (not the real product): the database behind the TDS listener.
// One in-memory SQLite database, shared by every connection under a lock; T-SQL is rewritten to
// SQLite only where the blog's DAL and schema need it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// One result set: column names and rows
    /// </summary>
    public class resultSet
    {
        /// <summary>
        /// Column names
        /// </summary>
        public List<string> names = new List<string>();
        /// <summary>
        /// Rows, each value long, double, string, byte[] or null
        /// </summary>
        public List<object[]> rows = new List<object[]>();
    }

    /// <summary>
    /// SQL Server stand-in's database: runs T-SQL on an in-memory SQLite database
    /// </summary>
    public class database
    {
        private static readonly Regex selectTop = new Regex(@"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly SqliteConnection conn = new SqliteConnection("Data Source=:memory:");

        /// <summary>
        /// Opens the database, with T-SQL's getDate() and DATEDIFF(day, start, end)
        /// </summary>
        public database()
        {
            conn.Open();
            conn.CreateFunction("getDate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture), false);
            conn.CreateFunction("DATEDIFF", (string datepart, string startdate, string enddate) => datepart == "day"
                ? (long)(DateTime.Parse(enddate, CultureInfo.InvariantCulture).Date - DateTime.Parse(startdate, CultureInfo.InvariantCulture).Date).TotalDays
                : throw new NotSupportedException("DATEDIFF(" + datepart + ") is not supported"), false);
        }

        /// <summary>
        /// Runs a T-SQL batch with named parameters; returns its result sets and the rows that it changed
        /// </summary>
        public List<resultSet> execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters, out int changed)
        {
            List<resultSet> results = new List<resultSet>();
            lock (conn)
            {
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = translate(sql);
                    foreach (KeyValuePair<string, object> p in parameters)
                    {
                        cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    }
                    using (SqliteDataReader dr = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (dr.FieldCount == 0) continue;
                            resultSet rs = new resultSet();
                            for (int i = 0; i < dr.FieldCount; i++) rs.names.Add(dr.GetName(i));
                            while (dr.Read())
                            {
                                object[] row = new object[dr.FieldCount];
                                for (int i = 0; i < row.Length; i++) row[i] = dr.IsDBNull(i) ? null : dr.GetValue(i);
                                rs.rows.Add(row);
                            }
                            results.Add(rs);
                        } while (dr.NextResult());
                        changed = dr.RecordsAffected;
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Rewrites the T-SQL that SQLite does not take: identity(1,1), DATEDIFF's datepart, + on strings, select top N
        /// </summary>
        public static string translate(string sql)
        {
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)", "integer", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bDATEDIFF\s*\(\s*day\s*,", "DATEDIFF('day',", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<='\s*)\+|\+(?=\s*')", "||");
            for (Match m = selectTop.Match(sql); m.Success; m = selectTop.Match(sql))
            {
                // the select ends where its enclosing parenthesis closes, or with the batch
                int end = m.Index + m.Length, depth = 0;
                bool quoted = false;
                for (; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    else if (!quoted && c == '(') depth++;
                    else if (!quoted && c == ')' && depth-- == 0) break;
                }
                sql = sql.Substring(0, m.Index) + "select " + sql.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + " limit " + m.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }
    }
}
