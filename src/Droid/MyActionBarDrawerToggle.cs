using Android.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace GARDANIA.RegoCheck.Droid
{
    /// <summary>
    /// Drawer toggle that reports the drawer's changes as events, so HomeView can react without
    /// subclassing the toggle itself.
    /// </summary>
    public class MyActionBarDrawerToggle : Android.Support.V4.App.ActionBarDrawerToggle
    {
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;

        public override void OnDrawerClosed(View drawerView)
        {
            DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
            base.OnDrawerOpened(drawerView);
        }

        /// <summary>
        /// Drops every handler so the toggle no longer holds the activity that subscribed.
        /// </summary>
        public void ClearEvents()
        {
            DrawerClosed = null;
            DrawerOpened = null;
        }
    }
}
