// The user's actions on the phone, run on the UI thread: taps, typing, keyboard actions, picks,
// menu and navigation items, and Back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Device
{
    static class Commands
    {
        /// <summary>Carries out one command; returns a note when it could not be done, else "".</summary>
        internal static string Run(List<string> words, string line)
        {
            string Arg(int i) => i < words.Count ? words[i] : "";
            int Number(int i) => i < words.Count && int.TryParse(words[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 1;
            if (words[0] == "back")
                return Back();
            if ((words[0] == "nav" || words[0] == "menu") && (Screen.Prompt != null || Screen.Dialogs.Count > 0))
                return "a dialog covers the screen";
            switch (words[0])
            {
                case "nav":
                    var toolbar = Screen.Shown(Screen.Top?.Content).OfType<Toolbar>().FirstOrDefault(t => t.NavigationIcon != null);
                    if (toolbar == null)
                        return "no navigation icon";
                    toolbar.PerformNavigationClick();
                    return "";
                case "menu":
                    return Menu(Arg(1));
                case "tap":
                    return Tap(Arg(1), Number(2));
                case "pick":
                    return Pick(Arg(1), Number(2));
            }
            var view = Find(Arg(1), 1);
            if (view == null)
                return "no such view: " + Arg(1);
            if (!(view is TextView field))
                return Arg(1) + " is not a text field";
            switch (words[0])
            {
                case "type":
                    var text = line.Trim();
                    text = text.Substring(text.IndexOf(words[1], StringComparison.Ordinal) + words[1].Length).Trim();
                    if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\""))
                        text = text.Substring(1, text.Length - 2);
                    if (field.InputType.HasFlag(InputTypes.TextFlagCapCharacters))
                        text = text.ToUpperInvariant();
                    field.RequestFocus();
                    field.Text = text;
                    return "";
                case "key":
                    if (!Enum.TryParse<ImeAction>(Arg(2), true, out var action))
                        return "unknown key: " + Arg(2);
                    field.RequestFocus();
                    field.OnEditorAction(action);
                    return "";
                default:
                    // clear: a touch at the field's right end, where the clear icon sits.
                    if (!field.DispatchTouch(new MotionEvent(MotionEventActions.Down, field.Right)))
                        field.RequestFocus();
                    field.DispatchTouch(new MotionEvent(MotionEventActions.Up, field.Right));
                    return "";
            }
        }

        /// <summary>The n-th shown view of the touchable window with that id name or "text".</summary>
        static View Find(string token, int n)
        {
            var quoted = token.Length > 1 && token.StartsWith("\"") && token.EndsWith("\"");
            var text = quoted ? token.Substring(1, token.Length - 2) : null;
            return Screen.Shown(Screen.Window)
                .Where(v => quoted ? v is TextView t && t.Text == text : Screen.IdName(v) == token)
                .Skip(n - 1).FirstOrDefault();
        }

        static string Unquote(string token) => token.Trim('"');

        static string Tap(string token, int n)
        {
            var prompt = Screen.Prompt;
            if (prompt != null)
            {
                if (Unquote(token) != "Allow" && Unquote(token) != "Deny")
                    return "the permission prompt waits for Allow or Deny";
                DeviceState.Answer(prompt, Unquote(token) == "Allow");
                return "";
            }
            var dialog = Screen.Dialogs.LastOrDefault();
            var button = dialog?.Buttons.Where(b => b.Text == Unquote(token)).Skip(n - 1).FirstOrDefault();
            if (button?.Click != null)
            {
                button.Value.Click();
                return "";
            }
            var view = Find(token, n);
            if (view == null)
                return "no such view: " + token;
            if (view is EditText)
                view.RequestFocus();
            // The touch goes to the view, else to the nearest clickable parent; a list row that
            // does not take clicks itself is the list's item click.
            for (var v = view; v != null; v = v.Parent as View)
            {
                if (v.Parent is AbsListView list && !v.Clickable)
                {
                    list.PerformItemClick(v, list.Rows.Rows.IndexOf(v));
                    return "";
                }
                if (v.Clickable)
                {
                    if (!v.Enabled)
                        return token + " is disabled";
                    v.PerformClick();
                    return "";
                }
            }
            return "";
        }

        static string Pick(string token, int n)
        {
            var view = Find(token, 1);
            var rows = view == null ? null : Screen.Rows(view);
            if (rows == null)
                return "no list or open drop-down: " + token;
            if (n < 1 || n > rows.Count)
                return "no row " + n + " in " + token;
            switch (view)
            {
                case AutoCompleteTextView auto:
                    auto.PerformCompletion(n - 1);
                    break;
                case AbsListView list:
                    list.PerformItemClick(rows[n - 1], n - 1);
                    break;
                default:
                    rows[n - 1].PerformClick();
                    break;
            }
            return "";
        }

        static string Menu(string token)
        {
            var top = Screen.Top;
            bool Matches(MenuItem i) => i.IsVisible && (token.StartsWith("\"") ? i.Title == Unquote(token) : Android.Content.Res.ResourceTable.IdName(i.ItemId) == token);
            foreach (var toolbar in Screen.Shown(top?.Content).OfType<Toolbar>())
            {
                var item = ((Menu)toolbar.Menu).Items.FirstOrDefault(Matches);
                if (item == null)
                    continue;
                if (toolbar.MenuItemClickListener != null)
                    toolbar.MenuItemClickListener.OnMenuItemClick(item);
                else
                    top.PerformOptionsItemSelected(item);
                return "";
            }
            var option = top?.OptionsMenu.Items.FirstOrDefault(Matches);
            if (option == null)
                return "no such menu item: " + token;
            top.PerformOptionsItemSelected(option);
            return "";
        }

        static string Back()
        {
            var prompt = Screen.Prompt;
            if (prompt != null)
            {
                DeviceState.Answer(prompt, false);
                return "";
            }
            // Back cancels the top dialog.
            var dialog = Screen.Dialogs.LastOrDefault();
            // Here the top dialog is dismissed without checking whether it is cancelable, whereas
            // on Android Back cancels only a cancelable dialog and leaves one set not cancelable
            // open.
            if (dialog != null)
            {
                dialog.Dismiss();
                return "";
            }
            var top = Screen.Top;
            if (top?.CurrentFocus is AutoCompleteTextView auto && auto.IsPopupShowing)
            {
                auto.DismissDropDown();
                return "";
            }
            // An open drawer takes the Back key and closes.
            var drawer = Screen.Shown(top?.Content).OfType<DrawerLayout>().FirstOrDefault(d => d.Drawers.Any(d.IsDrawerOpen));
            if (drawer != null)
            {
                drawer.CloseDrawers();
                return "";
            }
            top?.OnBackPressed();
            return "";
        }
    }
}
