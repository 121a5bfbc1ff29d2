/*
 * A touch listener that clears an auto-complete field when a press lands on its right-hand
 * compound drawable and consumes that touch; every other touch returns false.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;

namespace GARDANIA.RegoCheck.Droid
{
    public class ClearButtonTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        /// <summary>
        /// Index of the right drawable in the left, top, right, bottom array from
        /// GetCompoundDrawables.
        /// </summary>
        const int DRAWABLE_RIGHT = 2;

        public bool OnTouch(View v, MotionEvent e)
        {
            if(e.Action == MotionEventActions.Down)
            {
                var edtItem = v as MvxAppCompatAutoCompleteTextView;
                // The match fails when no right drawable is set. A field 600 px wide with a 48 px
                // icon clears on x ≥ 552.
                if(edtItem.GetCompoundDrawables()[DRAWABLE_RIGHT] is Drawable clearIcon && e.GetX() >= (edtItem.Width - clearIcon.Bounds.Width()))
                {
                    edtItem.Text = string.Empty;
                    return true;
                }
            }
        
            return false;
        }
    }
}
