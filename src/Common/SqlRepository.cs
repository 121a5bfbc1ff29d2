/*
 * Gives typed access to one table on the app-wide SQLite connection, App.SqlConnection. Every
 * database call runs inside a lock on App.Locker, so calls from different threads are serialised.
 * Methods with a Task signature contain no await, so they run synchronously on the caller's thread
 * and return a Task that is already complete. Find and FindAsync with a predicate load the whole
 * table and filter it in memory. The Execute and Scalar methods catch every exception, write it to
 * the console and return 0 or DateTime.MinValue, so a failure looks the same as a zero result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GARDANIA.RegoCheck.Common
{
	public class SqlRepository<T> : IRepository<T>, IDisposable where T : class, IPersistable, new()
    {
        public SqlRepository()
        {
        }

        protected IList<T> Items { get; set; }

        public IEnumerable<T> AllSync()
        {
            lock (App.Locker)
            {
                // ToList runs inside the lock, so the rows are read before another thread can use
                // the connection.
                return App.SqlConnection.Table<T>().ToList();
            }
        }

        public IEnumerable<T> Query(string query, object[] args)
        {
            lock (App.Locker)
            {
                return App.SqlConnection.Query<T>(query, args);
            }
        }

        public int Execute(string sqlStatement)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.Execute(sqlStatement);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S2:"+e.Message+": "+sqlStatement);
                }
            }
            // Reached only after an exception has been caught and logged.
            return 0;
        }

        public int Scalar(string query)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.ExecuteScalar<int>(query);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S2:"+e.Message + ": " + query);
                }
                return 0;
            }
        }


        public int Scalar(string query,object[] props)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.ExecuteScalar<int>(query, props);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S2:" + e.Message + ": " + query);
                    // The parameters are logged one per line after the message and query text.
                    foreach (var p in props)
                    {
                        Console.WriteLine("P: "+ p);
                    }
                }
                return 0;
            }
        }

        public double ScalarD(string query, object[] props)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.ExecuteScalar<double>(query, props);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S2:" + e.Message + ": " + query);
                    foreach (var p in props)
                    {
                        Console.WriteLine("P: " + p);
                    }
                }
                return 0;
            }
        }

        public DateTime ScalarDate(string query, object[] props)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.ExecuteScalar<DateTime>(query, props);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S2:" + e.Message + ": " + query);
                }
                // DateTime.MinValue is the value that means failure here.
                return DateTime.MinValue;
            }
        }

        public float ScalarFloat(string query)
        {
            lock (App.Locker)
            {
                try
                {
                    return App.SqlConnection.ExecuteScalar<float>(query);
                }
                catch (Exception e)
                {
                    Console.WriteLine("S:" + e.Message);
                }
                return 0;
            }
        }

        public virtual async Task<IEnumerable<T>> All()
        {
            lock (App.Locker)
            {
                return App.SqlConnection.Table<T>().ToList();
            }
        }

        public virtual async Task<IEnumerable<T>> FindAsync(Func<T, bool> predicate)
        {
            lock (App.Locker)
            {
                // The predicate is a Func rather than an expression, so the whole table is
                // enumerated and filtered in memory.
                return App.SqlConnection.Table<T>().Where(predicate).ToList();
            }
        }

        public virtual IEnumerable<T> Find(Func<T, bool> predicate)
        {
            lock (App.Locker)
            {
                return App.SqlConnection.Table<T>().Where(predicate).ToList();
            }
        }

        public virtual IEnumerable<T> Find(string query, params object[] p)
        {
            lock (App.Locker)
            {
                return App.SqlConnection.Query<T>(query,p);
            }
        }

        public virtual async Task<T> Get(Func<T, bool> predicate)
        {
            lock (App.Locker)
            {
                // Returns null when no row matches.
                return App.SqlConnection.Table<T>().FirstOrDefault(predicate);
            }
        }

        public virtual T GetSingle(Func<T, bool> predicate)
        {
            lock (App.Locker)
            {
                return App.SqlConnection.Table<T>().FirstOrDefault(predicate);
            }
        }

        public virtual async Task<T> Update(T item)
        {
            lock (App.Locker)
            {
                App.SqlConnection.Update(item);
            }

            return item;
        }

        public virtual T UpdateSync(T item)
        {
            lock (App.Locker)
            {
                App.SqlConnection.Update(item);
            }
            return item;
        }

        /// <summary>
        /// An Id of 0 means the item has not been stored yet, so it is inserted. Otherwise
        /// UpdateDate is stamped and the row is updated. The cast with as gives null if the item is
        /// not a T.
        /// </summary>
        public async Task<T> Upsert(IPersistable item)
        {
            if (item.Id == 0)
            {
                return await this.Add(item as T);
            }
            else
            {
                if (item != null)
                    item.UpdateDate = DateTime.Now;
                return await this.Update(item as T);
            }
        }

        /// <summary>
        /// Unlike Upsert, this method looks the Id up in the table, so an item with a non-zero Id
        /// that is not stored yet is inserted. It does not stamp UpdateDate.
        /// </summary>
        public async Task<T> RefUpsert(IPersistable item)
        {
            var existingItems = await this.FindAsync(i => i.Id == item.Id);

            if (existingItems == null || existingItems.Count() == 0)
            {
                return await this.Add(item as T);
            }
            else
            {
                return await this.Update(item as T);
            }
        }

        public async Task Delete(T item)
        {
            lock (App.Locker)
            {
                App.SqlConnection.Delete(item);
            }
        }

        /// <summary>
        /// Removes every row of T. DeleteAllItems does the same.
        /// </summary>
        public void DeleteAll()
        {
            lock (App.Locker)
            {
                App.SqlConnection.DeleteAll<T>();
            }
        }

        public void DeleteAllItems()
        {
            lock (App.Locker)
            {
                App.SqlConnection.DeleteAll<T>();
            }
        }

        public virtual async Task<T> Add(T item)
        {
            lock (App.Locker)
            {
                App.SqlConnection.Insert(item);
            }
            return item;
        }

        /// <summary>
        /// The connection is shared through App and is not owned here, so there is nothing to
        /// release.
        /// </summary>
        public void Dispose()
        {
            //Ignore
        }
    }
}
