// Stand-in for Mono.Android's Android.Widget: text views, buttons, images, layouts, lists,
// adapters and the auto-complete text view with its drop-down.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text;
        readonly Drawable[] _compound = new Drawable[4];

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _text = Attr(attrs, "text") ?? "";
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                OnTextSet();
            }
        }

        internal virtual void OnTextSet()
        {
            TextChanged?.Invoke(this, new TextChangedEventArgs());
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
        }

        public string Hint { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public InputTypes InputType { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            _compound[0] = left;
            _compound[1] = top;
            _compound[2] = right;
            _compound[3] = bottom;
        }

        public Drawable[] GetCompoundDrawables() => (Drawable[])_compound.Clone();

        /// <summary>The keyboard's action key was pressed in this field.</summary>
        internal void OnEditorAction(ImeAction action) => EditorAction?.Invoke(this, new EditorActionEventArgs(action));

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId)
            {
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class CompoundButton : Button
    {
        bool _checked;

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = Attr(attrs, "src");
            if (src != null)
                Drawable = new Drawable(src.Substring(src.IndexOf('/') + 1));
        }

        public Drawable Drawable { get; private set; }

        /// <summary>Throws Resources.NotFoundException for a drawable that the app does not ship.</summary>
        public void SetImageResource(int resId) => Drawable = new Drawable(Android.Content.Res.ResourceTable.DrawableName(resId));
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Progress is stored as given, with no clamping; Android's ProgressBar keeps it between 0
        /// and its max.
        /// </summary>
        public int Progress { get; set; }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// This is never raised in this stub, not even when Progress is set; Android's SeekBar
        /// reports every progress change, including ones made from code.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
        }
    }

    public class RatingBar : ProgressBar
    {
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float Rating { get; set; }

        /// <summary>
        /// This is never raised here, and Rating is stored unbounded; Android's RatingBar notifies
        /// its listener when the rating changes, including from code, and keeps the rating within
        /// its number of stars.
        /// </summary>
        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public class RatingBarChangeEventArgs : EventArgs
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// This raises CheckedChange on every call, even for the id already checked, and neither
        /// checks nor unchecks any RadioButton. Android's RadioGroup.check skips a repeat of the
        /// current id and unchecks the previously checked button.
        /// </summary>
        public void Check(int id) => CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => DataSetChanged?.Invoke();

        /// <summary>Stand-in only: raised by NotifyDataSetChanged for the views showing the adapter.</summary>
        internal event Action DataSetChanged;
    }

    /// <summary>Row views of an adapter, kept per position and rebuilt (convertView passed back)
    /// when the data changes, as a list view does.</summary>
    internal sealed class AdapterRows
    {
        BaseAdapter _adapter;
        bool _dirty = true;
        internal readonly List<View> Rows = new List<View>();

        internal BaseAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                value.DataSetChanged += () =>
                {
                    _dirty = true;
                    OnChanged?.Invoke();
                };
            }
        }

        internal event Action OnChanged;

        internal List<View> Layout(ViewGroup parent)
        {
            var count = _adapter?.Count ?? 0;
            if (!_dirty && count == Rows.Count)
                return Rows;
            _dirty = false;
            var old = Rows.ToList();
            Rows.Clear();
            parent?.RemoveAllViews();
            for (var i = 0; i < count; i++)
                Rows.Add(_adapter.GetView(i, i < old.Count ? old[i] : null, parent));
            foreach (var row in Rows.Where(r => r != null && r.Parent == null))
                parent?.AddView(row);
            return Rows;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void PerformItemClick(View view, int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(view, position));

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position)
            {
                View = view;
                Position = position;
            }

            public View View { get; }
            public int Position { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        internal readonly AdapterRows Rows = new AdapterRows();
        readonly bool _singleChoice;

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _singleChoice = Attr(attrs, "choiceMode") == "singleChoice";
        }

        public int CheckedItemPosition { get; private set; } = InvalidPosition;

        /// <summary>Only a single-choice list keeps a checked row.</summary>
        public void SetItemChecked(int position, bool value)
        {
            if (!_singleChoice)
                return;
            if (value)
                CheckedItemPosition = position;
            else if (CheckedItemPosition == position)
                CheckedItemPosition = InvalidPosition;
        }

        internal override void Layout()
        {
            Rows.Layout(this);
            base.Layout();
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AutoCompleteTextView : EditText
    {
        /// <summary>Android's default completion threshold; no layout sets another.</summary>
        const int Threshold = 2;
        internal readonly AdapterRows DropDown = new AdapterRows();
        bool _blockCompletion;

        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DropDown.OnChanged += () =>
            {
                if (IsFocused && !_blockCompletion)
                    UpdateDropDown();
            };
        }

        public bool IsPopupShowing { get; private set; }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public void DismissDropDown() => IsPopupShowing = false;

        internal override void OnFocusLost() => DismissDropDown();

        /// <summary>
        /// The drop-down shows whenever the adapter has rows and the text reaches the threshold,
        /// without filtering rows by the typed text; Android first runs the adapter's Filter and
        /// shows only the matching rows.
        /// </summary>
        void UpdateDropDown() => IsPopupShowing = DropDown.Adapter != null && DropDown.Adapter.Count > 0 && Text.Length >= Threshold;

        internal override void OnTextSet()
        {
            base.OnTextSet();
            if (IsFocused && !_blockCompletion)
                UpdateDropDown();
        }

        /// <summary>The user picked a drop-down row: its item's text replaces the field's, then ItemClick.</summary>
        internal void PerformCompletion(int position)
        {
            var view = DropDown.Layout(null)[position];
            _blockCompletion = true;
            try
            {
                Text = DropDown.Adapter.GetItem(position)?.ToString();
            }
            finally
            {
                _blockCompletion = false;
            }
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(view, position));
            DismissDropDown();
        }
    }
}
