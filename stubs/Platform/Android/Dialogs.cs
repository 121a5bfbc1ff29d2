// Stand-in for Mono.Android's Android.App dialogs: Dialog, AlertDialog and its Builder, and the
// framework Fragment / DialogFragment / FragmentManager that show dialog fragments.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        IDialogInterfaceOnDismissListener _onDismiss;
        IDialogInterfaceOnCancelListener _onCancel;
        internal FrameLayout Window;
        internal string TitleText;
        internal bool Cancelable = true;

        public Dialog(Context context)
        {
            if (Looper.MyLooper() == null)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        public void SetTitle(string title) => TitleText = title;

        public void SetTitle(int titleId) => TitleText = Context.GetString(titleId);

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null));

        public void SetContentView(View view)
        {
            Window = new FrameLayout(Context) { IsWindowRoot = true };
            Window.AddView(view);
        }

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _onDismiss = listener;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _onCancel = listener;

        /// <summary>A dialog needs a running activity's window; Android refuses it otherwise.</summary>
        public virtual void Show()
        {
            if (IsShowing)
                return;
            if (!(Context is Activity activity) || activity.Destroyed)
                throw new Java.Lang.RuntimeException("Unable to add window -- token is not valid; is your activity running?");
            IsShowing = true;
            lock (DeviceState.Lock)
                DeviceState.Dialogs.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (DeviceState.Lock)
                DeviceState.Dialogs.Remove(this);
            _onDismiss?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            _onCancel?.OnCancel(this);
            Dismiss();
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

        public void SetMessage(string message) => Message = message;

        // Neutral (-3), negative (-2), positive (-1): Android's left-to-right order.
        internal override IEnumerable<(string Text, Action Click)> Buttons
        {
            get
            {
                foreach (var b in ButtonsByWhich)
                {
                    var which = b.Key;
                    var handler = b.Value.Handler;
                    yield return (b.Value.Text, () =>
                    {
                        handler?.Invoke(this, new DialogClickEventArgs(which));
                        Dismiss();
                    });
                }
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            bool _cancelable = true;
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

            public Builder SetTitle(int titleId) => SetTitle(_context.GetString(titleId));

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetMessage(int messageId) => SetMessage(_context.GetString(messageId));

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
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
                var dialog = new AlertDialog(_context) { TitleText = _title, Message = _message, Cancelable = _cancelable };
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

        public Context Context => Activity;

        public Resources Resources => Activity?.Resources ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to a context.");

        public FragmentManager FragmentManager { get; internal set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        bool _dismissed;

        public Dialog Dialog { get; internal set; }

        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void Show(FragmentManager manager, string tag) => manager.Add(this, tag);

        public virtual void Dismiss()
        {
            if (_dismissed)
                return;
            _dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.Remove(this);
        }

        public virtual void OnDismiss(IDialogInterface dialog) => Dismiss();

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }
    }

    /// <summary>The activity's framework fragment manager; here it shows dialog fragments.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity _activity;
        readonly List<Fragment> _added = new List<Fragment>();

        internal FragmentManager(Activity activity)
        {
            _activity = activity;
        }

        internal void Add(Fragment fragment, string tag)
        {
            _added.Add(fragment);
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            fragment.Tag = tag;
            fragment.OnCreate(null);
            var dialogFragment = fragment as DialogFragment;
            if (dialogFragment != null)
                dialogFragment.Dialog = dialogFragment.OnCreateDialog(null);
            fragment.View = fragment.OnCreateView(LayoutInflater.From(_activity), null, null);
            if (fragment.View != null)
            {
                fragment.OnViewCreated(fragment.View, null);
                dialogFragment?.Dialog.SetContentView(fragment.View);
            }
            if (dialogFragment != null)
            {
                dialogFragment.Dialog.SetCancelable(dialogFragment.Cancelable);
                dialogFragment.Dialog.SetOnDismissListener(dialogFragment);
                dialogFragment.Dialog.SetOnCancelListener(dialogFragment);
            }
            fragment.OnActivityCreated(null);
            fragment.OnStart();
            dialogFragment?.Dialog.Show();
            fragment.OnResume();
        }

        internal void Remove(Fragment fragment)
        {
            if (!_added.Remove(fragment))
                return;
            fragment.OnPause();
            fragment.OnStop();
            fragment.OnDestroyView();
            fragment.View = null;
            fragment.OnDestroy();
            fragment.Activity = null;
        }
    }
}
