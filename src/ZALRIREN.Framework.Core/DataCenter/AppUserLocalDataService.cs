using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// The user's local tables, kept in UserData/&lt;user&gt;/AppUserLocalData.json beside the
    /// program, one list per table class. Rows are the stored objects: change a queried row, then
    /// UpdateTable it to save.
    /// </summary>
    public class AppUserLocalDataService
    {
        private const string BaseDirectory = "./UserData/";
        /// <summary>
        /// Keyed by row type, but the file property is only the type's short Name. Two table
        /// classes with the same name in different namespaces therefore share one entry in the
        /// file.
        /// </summary>
        private readonly Dictionary<Type, IList> _tables = new Dictionary<Type, IList>();
        private readonly object _lock = new object();
        private readonly string _path;
        /// <summary>
        /// Parsed once, on first table access, so later changes to the file on disk are not seen.
        /// </summary>
        private JObject _file;

        public AppUserLocalDataService(string user)
        {
            // The name becomes a folder, as in the user data provider.
            if (string.IsNullOrEmpty(user)) throw new ArgumentNullException(nameof(user));
            _path = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, BaseDirectory, user, "AppUserLocalData.json");
        }

        private List<T> Table<T>()
        {
            if (_file == null)
            {
                // A malformed file makes Parse throw on every access, because _file stays null.
                _file = File.Exists(_path) ? JObject.Parse(File.ReadAllText(_path)) : new JObject();
            }
            if (!_tables.TryGetValue(typeof(T), out var table))
            {
                // A missing property or a JSON null gives an empty list.
                table = _file[typeof(T).Name]?.ToObject<List<T>>() ?? new List<T>();
                _tables.Add(typeof(T), table);
            }
            return (List<T>)table;
        }

        private void Save()
        {
            // Only tables loaded in this session are rewritten; other properties keep their parsed
            // content.
            foreach (var table in _tables)
            {
                _file[table.Key.Name] = JArray.FromObject(table.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            // The whole file is rewritten on every insert or update.
            File.WriteAllText(_path, _file.ToString(Formatting.Indented));
        }

        public IEnumerable<T> QueryTable<T>(Func<T, bool> predicate)
        {
            lock (_lock)
            {
                return Table<T>().Where(predicate).ToList();
            }
        }

        /// <summary>
        /// Adds the row and saves; gives the number of rows added.
        /// </summary>
        public int InsertTable<T>(T row)
        {
            lock (_lock)
            {
                Table<T>().Add(row);
                Save();
                return 1;
            }
        }

        /// <summary>
        /// Saves a changed row; gives 0 for a row that was never inserted.
        /// </summary>
        public int UpdateTable<T>(T row)
        {
            lock (_lock)
            {
                // Contains uses Equals, which is reference equality on these rows, so a fresh copy
                // with equal fields gives 0.
                if (!Table<T>().Contains(row)) return 0;
                // Saves every loaded table, not only the table of T.
                Save();
                return 1;
            }
        }
    }

    /// <summary>
    /// A row of a local table: one named value per menu.
    /// </summary>
    public abstract class AppUserLocalTable
    {
        /// <summary>
        /// Nothing enforces a unique MenuId and ParamName pair, so inserting the same pair twice
        /// keeps both rows.
        /// </summary>
        public int MenuId { get; set; }

        public string ParamName { get; set; }

        public string ParamValue { get; set; }

        public DateTime UpdateTime { get; set; }

        public string Remark { get; set; }
    }

    /// <summary>
    /// Whether each expander of a create-order view is open.
    /// </summary>
    public class ExpanderStatusTable : AppUserLocalTable
    {
    }

    /// <summary>
    /// Remarks used before, offered again.
    /// </summary>
    public class RemarkCacheTable : AppUserLocalTable
    {
    }

    /// <summary>
    /// The portfolios chosen before; the newest is the default.
    /// </summary>
    public class PortfolioCacheTable : AppUserLocalTable
    {
    }
}
