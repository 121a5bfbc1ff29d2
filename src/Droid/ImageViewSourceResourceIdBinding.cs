/*
 * A one-way binding target that sets an ImageView's image from an integer Android resource id.
 */
using System;

using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Binding;

namespace GARDANIA.RegoCheck.Droid
{
    public class ImageViewSourceResourceIdBinding : MvxAndroidTargetBinding
    {
        public ImageViewSourceResourceIdBinding (ImageView target) :
            base (target)
        {
        }

        public override void SetValue (object value)
        {
            var imageView = Target as ImageView;
            if (imageView == null) {
                return;
            }
            // The value is unboxed straight to int, so a null value throws NullReferenceException
            // and a value of another type throws InvalidCastException.
            imageView.SetImageResource ((int)value);
        }

        public override Type TargetType {
            get {
                // The binding declares int as its value type, matching the resource id that
                // SetImageResource takes.
                return typeof(int);
            }
        }

        public override MvvmCross.Binding.MvxBindingMode DefaultMode {
            get {
                return MvvmCross.Binding.MvxBindingMode.OneWay;
            }
        }

        /// <summary>
        /// This method does the same work as SetValue; a target that is not an ImageView is skipped
        /// without error.
        /// </summary>
        protected override void SetValueImpl (object target, object value)
        {
            var imageView = target as ImageView;
            if (imageView == null) {
                return;
            }
            imageView.SetImageResource ((int)value);
        }
    }
}
