/*
 * Holds event data about a drawer view: the view itself, a float slide offset and an integer new
 * state.
 */
using System;
using Android.Views;
using Android.Widget;

namespace GARDANIA.RegoCheck.Droid
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
    }
}
