/*
 * Declares a generic async repository over classes with a parameterless constructor, plus
 * IPersistable for records with an integer Id and update time. Lookups take Func predicates, so
 * filtering runs as delegate calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARDANIA.RegoCheck.Common
{
    public interface IPersistable
    {
        int Id { get; set; }
        System.DateTime UpdateDate { get; set; }
    }

    public interface IRepository<T> : System.IDisposable
        where T : class, new()
    {
        Task<IEnumerable<T>> All();

        Task<IEnumerable<T>> FindAsync(System.Func<T, bool> predicate);

        Task<T> Get(System.Func<T, bool> identifier);

        Task<T> Update(T item);

        Task Delete(T item);

        void DeleteAll();

        Task<T> Add(T item);
    }
}
