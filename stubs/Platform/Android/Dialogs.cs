// Stand-in for Mono.Android's Android.App dialogs: Dialog, AlertDialog and its Builder, and the
// framework Fragment / DialogFragment / FragmentManager that show dialog fragments.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        internal string TitleText;
        bool _showing;

        public Dialog(Context context)
        {
            if (Looper.MyLooper() == null)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            Context = context;
        }

        public Context Context { get; }

        /// <summary>A dialog needs a running activity's window; Android refuses it otherwise.</summary>
        public void Show()
        {
            if (_showing)
                return;
            if (!(Context is Activity activity) || activity.Destroyed)
                throw new Java.Lang.RuntimeException("Unable to add window -- token is not valid; is your activity running?");
            _showing = true;
            lock (DeviceState.Lock)
                DeviceState.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            if (!_showing)
                return;
            _showing = false;
            lock (DeviceState.Lock)
                DeviceState.Dialogs.Remove(this);
        }

        /// <summary>The buttons along the dialog's bottom, in screen order.</summary>
        internal virtual IEnumerable<(string Text, Action Click)> Buttons => Array.Empty<(string, Action)>();
    }

    public class AlertDialog : Dialog
    {
        internal string Message;
        internal readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> ButtonsByWhich =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        // Neutral (-3), negative (-2), positive (-1): Android's left-to-right order.
        internal override IEnumerable<(string Text, Action Click)> Buttons
        {
            get
            {
                foreach (var (text, handler) in ButtonsByWhich.Values)
                    yield return (text, () =>
                    {
                        handler?.Invoke(this, new DialogClickEventArgs());
                        Dismiss();
                    });
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(-1, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(-2, text, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(-3, text, handler);

            Builder Button(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[which] = (text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context) { TitleText = _title, Message = _message };
                foreach (var b in _buttons)
                    dialog.ButtonsByWhich[b.Key] = b.Value;
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
    }

    /// <summary>Show puts up the dialog that OnCreateDialog makes, over the manager's activity.</summary>
    public class DialogFragment : Fragment
    {
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public void Show(FragmentManager manager, string tag)
        {
            // Android commits a fragment transaction here and creates the dialog later, once the
            // fragment starts. This stub makes and shows the dialog at once, ignores the tag and
            // does not add the fragment to the manager.
            Activity = manager.Activity;
            OnCreateDialog(null).Show();
        }
    }

    /// <summary>The activity's framework fragment manager; here it only shows dialog fragments.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }

        internal Activity Activity { get; }
    }
}
