// Stand-in for Realm (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Realms
{
    /// <summary>
    /// A realm kept in memory (the objects themselves, by class) and written whole to its file, as
    /// JSON, on each commit. A realm opened on a file reads it; one that sees a newer commit of the
    /// same file (by another instance) reads it again before its next read or write.
    /// </summary>
    public class Realm : IDisposable
    {
        private static readonly Dictionary<string, int> Commits = new Dictionary<string, int>();
        private static readonly JsonSerializer Json = new JsonSerializer();

        private readonly string _path;
        private int _seen;
        private bool _inWrite;
        private JObject _stored;
        private Dictionary<string, List<RealmObject>> _objects;

        private Realm(string path)
        {
            _path = path;
            Load();
        }

        public bool IsClosed { get; private set; }

        public RealmConfigurationBase Config { get; private set; }

        public static Realm GetInstance(RealmConfigurationBase config = null)
        {
            config = config ?? new RealmConfiguration();
            return new Realm(config.DatabasePath) { Config = config };
        }

        public static void DeleteRealm(RealmConfigurationBase configuration)
        {
            File.Delete(configuration.DatabasePath);
            NextCommit(configuration.DatabasePath);
        }

        /// <summary>
        /// Unlike Realm, which throws when a write transaction is already open on the instance,
        /// this stub starts another one without any check.
        /// </summary>
        public Transaction BeginWrite()
        {
            Refresh();
            _inWrite = true;
            return new Transaction(this);
        }

        /// <summary>Stores obj; one with the same primary key is replaced when update, else refused.</summary>
        public T Add<T>(T obj, bool update = false) where T : RealmObject
        {
            // Unlike Realm, which throws when Add runs outside a write transaction, this stub
            // stores the object at any time, and the object stays unmanaged.
            var list = Objects(obj.GetType());
            if (list.Contains(obj))
            {
                return obj;
            }
            var index = list.FindIndex(stored => SameKey(stored, obj));
            if (index < 0)
            {
                list.Add(obj);
            }
            else if (update)
            {
                list[index] = obj;
            }
            else
            {
                throw new InvalidOperationException($"A {obj.GetType().Name} with this primary key is already stored.");
            }
            return obj;
        }

        public IQueryable<T> All<T>() where T : RealmObject
        {
            return Live<T>().AsQueryable();
        }

        public T Find<T>(long? primaryKey) where T : RealmObject
        {
            Refresh();
            var key = PrimaryKey(typeof(T));
            return (T)Objects(typeof(T)).FirstOrDefault(stored =>
                primaryKey.HasValue && Convert.ToInt64(key.GetValue(stored)) == primaryKey.Value);
        }

        /// <summary>
        /// Unlike Realm, which throws when Remove runs outside a write transaction, this stub
        /// removes the object at any time.
        /// </summary>
        public void Remove(RealmObject obj)
        {
            var list = Objects(obj.GetType());
            var index = list.IndexOf(obj);
            if (index < 0)
            {
                index = list.FindIndex(stored => SameKey(stored, obj));
            }
            if (index < 0)
            {
                throw new ArgumentException("The object is not stored in this realm.");
            }
            list.RemoveAt(index);
        }

        public void RemoveRange<T>(IQueryable<T> range) where T : RealmObject
        {
            foreach (var obj in range.ToList())
            {
                Remove(obj);
            }
        }

        public void RemoveAll<T>() where T : RealmObject
        {
            Objects(typeof(T)).Clear();
        }

        public void RemoveAll()
        {
            _stored = new JObject();
            _objects.Clear();
        }

        /// <summary>
        /// This stub only sets IsClosed, so the instance can still be read and written afterwards;
        /// a disposed Realm throws when it is used.
        /// </summary>
        public void Dispose()
        {
            IsClosed = true;
        }

        internal void Commit()
        {
            var root = (JObject)_stored.DeepClone();
            foreach (var pair in _objects)
            {
                root[pair.Key] = JArray.FromObject(pair.Value, Json);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, root.ToString());
            _seen = NextCommit(_path);
            _inWrite = false;
        }

        internal void Rollback()
        {
            _inWrite = false;
            Load();
        }

        /// <summary>Enumerates what is stored when enumerated, like the live results of a realm.</summary>
        private IEnumerable<T> Live<T>() where T : RealmObject
        {
            Refresh();
            foreach (var obj in Objects(typeof(T)).ToArray())
            {
                yield return (T)obj;
            }
        }

        private List<RealmObject> Objects(Type type)
        {
            if (!_objects.TryGetValue(type.Name, out var list))
            {
                list = _stored[type.Name] is JArray stored
                    ? stored.Select(token => (RealmObject)token.ToObject(type, Json)).ToList()
                    : new List<RealmObject>();
                _stored.Remove(type.Name);
                _objects[type.Name] = list;
            }
            return list;
        }

        private void Load()
        {
            _objects = new Dictionary<string, List<RealmObject>>();
            _stored = File.Exists(_path)
                ? JsonConvert.DeserializeObject<JObject>(File.ReadAllText(_path),
                    new JsonSerializerSettings { DateParseHandling = DateParseHandling.None })
                : new JObject();
            _seen = LastCommit(_path);
        }

        private void Refresh()
        {
            if (!_inWrite && _seen != LastCommit(_path))
            {
                Load();
            }
        }

        private static PropertyInfo PrimaryKey(Type type)
        {
            return type.GetProperties().FirstOrDefault(property => property.IsDefined(typeof(PrimaryKeyAttribute)));
        }

        private static bool SameKey(RealmObject stored, RealmObject obj)
        {
            var key = PrimaryKey(obj.GetType());
            return key != null && Equals(key.GetValue(stored), key.GetValue(obj));
        }

        private static int LastCommit(string path)
        {
            lock (Commits)
            {
                return Commits.TryGetValue(path, out var commit) ? commit : 0;
            }
        }

        private static int NextCommit(string path)
        {
            lock (Commits)
            {
                return Commits[path] = LastCommit(path) + 1;
            }
        }
    }
}
