/*
 * Generic base that gives a view model a SqlRepository for its persisted type T, created on the
 * first read of Repository and reused after that; the visibility and teardown hooks do nothing.
 */
namespace GARDANIA.RegoCheck.Common
{
    public class BaseViewModel<T> : BaseLifecyleAwareViewModel where T : class, IPersistable, new()
    {
        SqlRepository<T> repo;

        public SqlRepository<T> Repository
        {
            get { return repo ?? (repo = new SqlRepository<T>()); }
        }

        public BaseViewModel()
        {
        }


        public override void IsVisible(bool isVisible)
        {
        }

        public override void KillMe()
        {
        }
    }
}
