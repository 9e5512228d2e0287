// Stand-in for the game server's client library (Bmob, namespace cn.bmob.io): the table base class BmobTable with
// readFields/write, the column reader BmobInput, the column writer BmobOutput and the number wrapper BmobInt; and
// BmobServer, a small in-memory stand-in for the server that keeps the rows of each table.
using System.Collections.Generic;

namespace cn.bmob.io
{
    public class BmobInt
    {
        private readonly int value;

        public BmobInt(int value) { this.value = value; }

        public int Get() => value;

        public override string ToString() => value.ToString();
    }

    /// <summary>A row of a server table; a game table writes and reads its own columns.</summary>
    public class BmobTable
    {
        public virtual void readFields(BmobInput input) { }

        public virtual void write(BmobOutput output, bool all) { }
    }

    /// <summary>Collects the columns a row writes. A column written twice keeps the last value.</summary>
    public class BmobOutput
    {
        internal readonly Dictionary<string, object> columns = new Dictionary<string, object>();

        public void Put<V>(string key, V value)
        {
            // Lists are copied, as the row is sent away at once and the caller's list may change later.
            columns[key] = value is System.Collections.IEnumerable list && !(value is string)
                ? new List<object>(System.Linq.Enumerable.Cast<object>(list))
                : value;
        }
    }

    /// <summary>Reads the columns of a row the server sent back; a missing column reads as null.</summary>
    public class BmobInput
    {
        private readonly Dictionary<string, object> columns;

        internal BmobInput(Dictionary<string, object> columns) { this.columns = columns; }

        private object Get(string key) => columns.TryGetValue(key, out object value) ? value : null;

        public BmobInt getInt(string key) => Get(key) as BmobInt;

        public string getString(string key) => Get(key) as string;

        public List<T> getList<T>(string key)
        {
            if (!(Get(key) is List<object> list)) return null;
            return new List<T>(System.Linq.Enumerable.Cast<T>(list));
        }
    }

    /// <summary>
    /// Stand-in for the server: keeps the rows of each table in memory. Insert takes a row through its write(),
    /// Find hands every row of a table back, oldest first, through readFields() of a new T.
    /// </summary>
    public static class BmobServer
    {
        private static readonly Dictionary<string, List<Dictionary<string, object>>> tables =
            new Dictionary<string, List<Dictionary<string, object>>>();

        public static void Insert(string table, BmobTable row)
        {
            BmobOutput output = new BmobOutput();
            row.write(output, true);
            if (!tables.ContainsKey(table)) tables.Add(table, new List<Dictionary<string, object>>());
            tables[table].Add(output.columns);
        }

        public static List<T> Find<T>(string table) where T : BmobTable, new()
        {
            List<T> rows = new List<T>();
            if (!tables.ContainsKey(table)) return rows;
            foreach (Dictionary<string, object> columns in tables[table])
            {
                T row = new T();
                row.readFields(new BmobInput(columns));
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>Empties every table (for a fresh start).</summary>
        public static void Clear() => tables.Clear();
    }
}
