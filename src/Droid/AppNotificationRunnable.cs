using Android.App;
using Android.Content;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Runs the server message check for the activity given as context.
    /// </summary>
    public class AppNotificationRunnable : Java.Lang.Object, Java.Lang.IRunnable
    {
        private readonly Context _context;

        public AppNotificationRunnable(Context context)
        {
            _context = context;
        }

        public void Run()
        {
            Util.ShowAppMessage(_context as Activity);
        }
    }
}
