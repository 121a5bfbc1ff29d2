// Prints what the phone shows as plain text: the top activity, its views with id, type, text
// and state, list rows, the open drop-down, dialogs and prompts, HUD and toast messages, and
// intents sent outside the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Device
{
    static class Screen
    {
        static readonly Dictionary<Type, string> Kinds = new Dictionary<Type, string>
        {
            [typeof(AutoCompleteTextView)] = "AutoComplete",
            [typeof(EditText)] = "EditText",
            [typeof(Button)] = "Button",
            [typeof(TextView)] = "Text",
            [typeof(ImageButton)] = "ImageButton",
            [typeof(ImageView)] = "Image",
            [typeof(ListView)] = "List",
            [typeof(RecyclerView)] = "List",
            [typeof(Toolbar)] = "Toolbar"
        };

        internal static Activity Top => ActivityManager.Top;

        internal static PermissionPrompt Prompt
        {
            get
            {
                lock (DeviceState.Lock)
                    return DeviceState.Prompts.FirstOrDefault();
            }
        }

        internal static List<Dialog> Dialogs
        {
            get
            {
                lock (DeviceState.Lock)
                    return DeviceState.Dialogs.Where(d => d.Context == Top).ToList();
            }
        }

        /// <summary>The window that takes touches: none while a dialog shows (only its buttons take
        /// them), else an open drawer that lies over the top activity's content, else that content.</summary>
        internal static View Window
        {
            get
            {
                if (Dialogs.Count > 0)
                    return null;
                var window = Top?.Content;
                window?.Layout();
                var drawer = Shown(window).OfType<DrawerLayout>().FirstOrDefault(d => d.Drawers.Any(d.IsDrawerOpen));
                return drawer?.Drawers.First(drawer.IsDrawerOpen) ?? window;
            }
        }

        /// <summary>The views that are shown under root, in screen order, list rows included.</summary>
        internal static IEnumerable<View> Shown(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            foreach (var child in Children(root))
                foreach (var v in Shown(child))
                    yield return v;
        }

        static IEnumerable<View> Children(View view)
        {
            if (!(view is ViewGroup group))
                return Enumerable.Empty<View>();
            var children = Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt);
            return group is DrawerLayout drawer ? children.Where(c => !drawer.Drawers.Contains(c) || drawer.IsDrawerOpen(c)) : children;
        }

        internal static string IdName(View v) => ResourceTable.IdName(v.Id);

        internal static List<View> Rows(View v) =>
            v is AbsListView list ? list.Rows.Layout(list)
            : v is RecyclerView recycler ? recycler.Holders.Select(h => h.ItemView).ToList()
            : v is AutoCompleteTextView auto && auto.IsPopupShowing ? auto.DropDown.Layout(null)
            : null;

        internal static string Render()
        {
            string text = null;
            if (DeviceState.Ended == null)
                Engine.OnUi(() => text = Build());
            return text ?? Messages(new StringBuilder()).Append(DeviceState.Ended).Append('\n').ToString();
        }

        static string Build()
        {
            var s = new StringBuilder();
            var top = Top;
            if (top == null)
                s.Append("no activity\n");
            else
            {
                s.Append("activity ").Append(top.GetType().Name).Append(" \"").Append(Esc(top.Title)).Append("\"\n");
                var options = top.OptionsMenu.Items.Where(i => i.IsVisible).ToList();
                if (options.Count > 0)
                    s.Append("  options menu: ").Append(string.Join(", ", options.Select(Item))).Append('\n');
                top.Content.Layout();
                View(s, top.Content, 1);
            }
            foreach (var dialog in Dialogs)
            {
                var alert = dialog as AlertDialog;
                s.Append("dialog");
                if (dialog.TitleText != null)
                    s.Append(" \"").Append(Esc(dialog.TitleText)).Append('"');
                if (alert?.Message != null)
                    s.Append(": ").Append(Esc(alert.Message));
                s.Append('\n');
                var buttons = dialog.Buttons.ToList();
                if (buttons.Count > 0)
                    s.Append("  buttons: ").Append(string.Join(" ", buttons.Select(b => "[" + b.Text + "]"))).Append('\n');
            }
            var prompt = Prompt;
            if (prompt != null)
                s.Append("permission: ").Append(prompt.Text).Append("\n  buttons: [Deny] [Allow]\n");
            return Messages(s).ToString();
        }

        /// <summary>HUD messages while they show (each at least once), then intents sent out.</summary>
        static StringBuilder Messages(StringBuilder s)
        {
            lock (DeviceState.Lock)
            {
                foreach (var h in DeviceState.Hud)
                {
                    var live = !h.Dismissed && h.Expires > DateTime.UtcNow;
                    if (live || !h.Printed)
                        s.Append(h.Kind).Append(": ").Append(Esc(h.Text?.TrimEnd())).Append('\n');
                    h.Printed = true;
                }
                DeviceState.Hud.RemoveAll(h => h.Dismissed || h.Expires <= DateTime.UtcNow);
                foreach (var sent in DeviceState.Sent)
                    s.Append("sent: ").Append(sent).Append('\n');
                DeviceState.Sent.Clear();
            }
            return s;
        }

        static void View(StringBuilder s, View v, int depth)
        {
            if (v == null || v.Visibility != ViewStates.Visible)
                return;
            var printed = Printable(v);
            if (printed)
            {
                s.Append(' ', depth * 2).Append(Line(v)).Append('\n');
                depth++;
            }
            var rows = Rows(v);
            if (rows != null)
            {
                var list = v as AbsListView;
                for (var i = 0; i < rows.Count; i++)
                {
                    var row = Shown(rows[i]).Where(Printable).Select(Line).ToList();
                    s.Append(' ', depth * 2).Append(i + 1).Append(". ")
                        .Append(list != null && list.CheckedItemPosition == i ? "(checked) " : "")
                        .Append(row.Count > 0 ? string.Join(" | ", row) : "(empty)").Append('\n');
                }
                return;
            }
            foreach (var child in Children(v))
                View(s, child, depth);
        }

        static bool Printable(View v) =>
            v.Id != Android.Views.View.NoId || v is TextView || v is ImageView || v is AbsListView || v is RecyclerView || v is Toolbar;

        static string Kind(View v)
        {
            for (var t = v.GetType(); t != null; t = t.BaseType)
                if (Kinds.TryGetValue(t, out var kind))
                    return kind;
            return v.GetType().Name;
        }

        internal static string Line(View v)
        {
            var s = new StringBuilder();
            var id = IdName(v);
            if (id != null)
                s.Append('[').Append(id).Append("] ");
            s.Append(Kind(v));
            switch (v)
            {
                case Toolbar toolbar:
                    if (toolbar.Title != null)
                        s.Append(" \"").Append(Esc(toolbar.Title)).Append('"');
                    if (toolbar.NavigationIcon != null)
                        s.Append(" (nav)");
                    var items = ((Menu)toolbar.Menu).Items.Where(i => i.IsVisible).ToList();
                    if (items.Count > 0)
                        s.Append(" menu: ").Append(string.Join(", ", items.Select(Item)));
                    break;
                case TextView text:
                    s.Append(" \"").Append(Esc(text.Text)).Append('"');
                    foreach (var d in text.GetCompoundDrawables().Where(d => d != null))
                        s.Append(" <").Append(d.Name).Append('>');
                    break;
                case ImageView image when image.Drawable != null:
                    s.Append(" <").Append(image.Drawable.Name).Append('>');
                    break;
            }
            if (Rows(v)?.Count == 0)
                s.Append(" (empty)");
            if (!v.Enabled)
                s.Append(" (disabled)");
            if (v is AutoCompleteTextView a && a.IsPopupShowing)
                s.Append(" (dropdown)");
            return s.ToString();
        }

        static string Item(MenuItem item) => "[" + ResourceTable.IdName(item.ItemId) + "] \"" + Esc(item.Title) + "\"";

        internal static string Esc(string text) => (text ?? "").Replace("\r", "").Replace("\n", "\\n");
    }
}
