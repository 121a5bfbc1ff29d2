/*
 * Handler shape for drawer events: sender object plus ActionBarDrawerEventArgs.
 */
namespace GARDANIA.RegoCheck.Droid {
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
