// RalvoRix.AppServer: the application server stand-in. Database access: runs the client's
// Oracle-style SQL on PostgreSQL with its '?' placeholders bound in order, and returns rows the
// way the client's converters expect them (ArrayList of Hashtable, upper-case keys, NULL as null).
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace RalvoRix.AppServer
{
    public static class Db
    {
        public static string ConnectionString = "";

        public static NpgsqlConnection Open()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConnectionString);
            con.Open();
            return con;
        }

        /// <summary>查询：每行一个Hashtable，键为大写列名，按列顺序加入（每行相同，枚举顺序一致）</summary>
        public static ArrayList Query(string sql, IList values, NpgsqlConnection con = null)
        {
            string[] names;
            return Query(sql, values, out names, con);
        }

        /// <summary>查询，并给出大写列名（按查询的列顺序）</summary>
        public static ArrayList Query(string sql, IList values, out string[] names, NpgsqlConnection con = null)
        {
            NpgsqlConnection c = con ?? Open();
            try
            {
                using (NpgsqlCommand cmd = Command(c, sql, values))
                using (NpgsqlDataReader rd = cmd.ExecuteReader())
                {
                    ArrayList rows = new ArrayList();
                    names = new string[rd.FieldCount];
                    for (int i = 0; i < names.Length; i++)
                        names[i] = rd.GetName(i).ToUpperInvariant();
                    while (rd.Read())
                    {
                        Hashtable row = new Hashtable();
                        for (int i = 0; i < names.Length; i++)
                            row[names[i]] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                        rows.Add(row);
                    }
                    return rows;
                }
            }
            finally
            {
                if (con == null) c.Dispose();
            }
        }

        /// <summary>执行非查询语句，返回影响行数</summary>
        public static int Execute(string sql, IList values, NpgsqlConnection con = null)
        {
            NpgsqlConnection c = con ?? Open();
            try
            {
                using (NpgsqlCommand cmd = Command(c, sql, values))
                    return cmd.ExecuteNonQuery();
            }
            finally
            {
                if (con == null) c.Dispose();
            }
        }

        private static NpgsqlCommand Command(NpgsqlConnection con, string sql, IList values)
        {
            int count;
            string text = Rewrite(sql, out count);
            int given = values == null ? 0 : values.Count;
            if (given != count)
                throw new ServiceException(string.Format("SQL参数个数不符：需要{0}个，传入{1}个", count, given));
            NpgsqlCommand cmd = new NpgsqlCommand(text, con);
            for (int i = 0; i < count; i++)
                cmd.Parameters.Add(Parameter("p" + (i + 1), values[i]));
            return cmd;
        }

        /// <summary>
        /// 参数：字符串以unknown类型传送，由PostgreSQL按上下文推断（与Oracle的隐式转换相近）；
        /// 日期、数值、byte[]按其类型；null为NULL。
        /// </summary>
        private static NpgsqlParameter Parameter(string name, object value)
        {
            if (value == null || value is DBNull)
                return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = DBNull.Value };
            if (value is string || value is char || value is Guid)
                return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value.ToString() };
            if (value is DateTime)
                return new NpgsqlParameter(name, NpgsqlDbType.Timestamp) { Value = value };
            if (value is byte[] || value is bool || value is decimal || value is double || value is float
                || value is int || value is long || value is short || value is byte)
                return new NpgsqlParameter(name, value);
            if (value is Enum || value is uint || value is ulong || value is ushort || value is sbyte)
                return new NpgsqlParameter(name, Convert.ToInt64(value));
            return new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value.ToString() };
        }

        private static readonly Regex UpdateAlias = new Regex(
            @"^\s*update\s+[\w.""]+\s+(?:as\s+)?(?!set\b)(\w+)\s+set\b", RegexOptions.IgnoreCase);
        private static readonly Regex Where = new Regex(@"\bwhere\b", RegexOptions.IgnoreCase);
        private static readonly Regex OuterJoin = new Regex(@"\G\(\s*\+\s*\)");

        /// <summary>
        /// Oracle写法转为PostgreSQL：引号外的 ? 依次改为 @p1、@p2…，去掉外连接标记 (+)，
        /// 去掉 update 语句 SET 列前的表别名（update x t set t.c=? → set c=?）。
        /// </summary>
        public static string Rewrite(string sql, out int count)
        {
            count = 0;
            StringBuilder sb = new StringBuilder(sql.Length + 16);
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char ch = sql[i];
                if (quote != '\0')
                {
                    if (ch == quote) quote = '\0';   // '' inside a literal closes and reopens: same result
                    sb.Append(ch);
                }
                else if (ch == '\'' || ch == '"')
                {
                    quote = ch;
                    sb.Append(ch);
                }
                else if (ch == '?')
                    sb.Append("@p").Append(++count);
                else if (ch == '(' && OuterJoin.Match(sql, i).Success)
                    i += OuterJoin.Match(sql, i).Length - 1;
                else
                    sb.Append(ch);
            }
            string text = sb.ToString();

            Match m = UpdateAlias.Match(text);
            if (m.Success)
            {
                string alias = m.Groups[1].Value;
                Match w = Where.Match(text, m.Index + m.Length);
                int end = w.Success ? w.Index : text.Length;
                string set = Regex.Replace(text.Substring(m.Index + m.Length, end - m.Index - m.Length),
                    @"\b" + Regex.Escape(alias) + @"\s*\.\s*(\w+)", "$1", RegexOptions.IgnoreCase);
                text = text.Substring(0, m.Index + m.Length) + set + text.Substring(end);
            }
            return text;
        }
    }
}
