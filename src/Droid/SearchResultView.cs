/*
 * Shows one registration search result in a portrait activity. Once the view model is set, it lays
 * out the screen and copies the view model's fields into text entries. It also picks the favourite
 * menu that matches IsFavourite and registers callbacks that the view model invokes for reminders,
 * opening links and closing. Both reminder callbacks follow the same path: check calendar
 * permission, request it if needed, write an event and a reminder through the calendar content
 * provider, then open the new event. Toolbar listeners are attached in OnResume and detached in
 * OnPause, and the toolbar field is cleared in OnDestroy.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;

using Plugin.Permissions;
using Plugin.CurrentActivity;
using Android.Graphics;
using Android.Provider;

using GARDANIA.RegoCheck.Common;
using static GARDANIA.RegoCheck.Common.Constants;
using AndroidHUD;

using System.Net.Http;

using MvvmCross.Base;

using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace GARDANIA.RegoCheck.Droid
{
    [Android.App.Activity(Label = "Search Result", Theme = "@style/GARDANIAMaterialTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchResultView : BaseActivity, Android.Support.V7.Widget.Toolbar.IOnMenuItemClickListener
    {
        /// <summary>
        /// Kept from OnViewModelSet until OnDestroy so OnResume and OnPause attach and detach
        /// listeners on the same toolbar; it stays null if the layout has no favourite toolbar, and
        /// then every toolbar step is skipped.
        /// </summary>
        Toolbar toolBar;

        public SearchResultView()
        {
        }

        protected override void OnViewModelSet()
        {
            // The content view must be set before any FindViewById below, because those lookups
            // search only the inflated layout.
            SetContentView(Resource.Layout.SearchResultView);

            toolBar = FindViewById<Toolbar>(Resource.Id.favouriteToolBar);

            if (toolBar != null)
            {
                toolBar.Title = Title;
                // Clearing first leaves a single set of items, since InflateMenu adds to whatever
                // the menu already holds.
                toolBar.Menu.Clear();

                // Picks the menu that matches the stored favourite state;
                // SetFavouriteEnabledDisabled swaps it later when the user toggles.
                if (ViewModel.IsFavourite)
                {
                    toolBar.InflateMenu(Resource.Menu.favourite_enabled_menu);
                }
                else
                {
                    toolBar.InflateMenu(Resource.Menu.favourite_disabled_menu);
                }

                toolBar.SetNavigationIcon(Resource.Drawable.left_white_arrow);
            }

            // Registered here and not run: the view model calls it when the user asks for a
            // reminder of the registration expiry, built from DateOfExpiry and
            // Settings.ReminderTime.
            ViewModel.RegisterAddReminderAction(async () =>
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Calendar);

                if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Calendar))
                    {
                        // The rationale toast lasts one second and does not block, so the
                        // permission request below follows straight after it.
                        AndHUD.Shared.ShowToast(this, "Need Calendar Permission", MaskType.Black, new System.TimeSpan(0, 0, 1));
                    }

                    // The status is replaced only when the result dictionary has a Calendar entry;
                    // a missing entry leaves the earlier non-granted status, which falls through
                    // to the permission error toast.
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Calendar);
                    if (results.ContainsKey(Plugin.Permissions.Abstractions.Permission.Calendar))
                    {
                        status = results[Plugin.Permissions.Abstractions.Permission.Calendar];
                    }
                }

                if (status == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    // The event starts at the Settings.ReminderTime hour on the expiry date, and
                    // remDays 3 places the alarm three days before that start.
                    var uri = CreateCalendarEventWithReminder(ViewModel.DateOfExpiry, Common.Settings.ReminderTime, string.Format(CommonLabelsAndMessages.Reminder_Title_Droid, ViewModel.PlateNumber), string.Format(CommonLabelsAndMessages.Reminder_Description_Droid, ViewModel.Description, ViewModel.PlateNumber), 3);
                    // "/0" is the value CreateCalendarEventWithReminder returns when the event
                    // insert fails. Any other URI is opened with ActionView so the calendar app
                    // shows the new event.
                    if (uri.ToString().EndsWith("/0"))
                    {
                        // Dismiss clears any HUD still showing so the error toast replaces it, not
                        // stacks on it.
                        AndHUD.Shared.Dismiss(this);
                        AndHUD.Shared.ShowToast(this, "Failed to add an event. Please allow calendar modification for QLD Rego Check by going to permissions area of the app under settings.\n", MaskType.None, TimeSpan.FromSeconds(3), true);
                    }
                    else
                    {
                        var intent = new Intent(Intent.ActionView).SetData(uri);
                        StartActivity(intent);
                    }
                }
                else
                {
                    AndHUD.Shared.Dismiss(this);
                    AndHUD.Shared.ShowToast(this, "Event cannot be added without Calendar permission.\n", MaskType.None, TimeSpan.FromSeconds(3), true);
                }
            });

            // Same flow as the expiry reminder, but it uses the COI expiry date and
            // COIReminderTime, sets remDays 7 so the alarm comes a week ahead, and shows its
            // failure toast for five seconds.
            ViewModel.RegisterAddCOIReminderAction(async () =>
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Calendar);

                if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Plugin.Permissions.Abstractions.Permission.Calendar))
                    {
                        AndHUD.Shared.ShowToast(this, "Need Calendar Permission", MaskType.Black, new System.TimeSpan(0, 0, 1));
                    }

                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Calendar);
                    if (results.ContainsKey(Plugin.Permissions.Abstractions.Permission.Calendar))
                    {
                        status = results[Plugin.Permissions.Abstractions.Permission.Calendar];
                    }
                }

                if (status == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    var uri = CreateCalendarEventWithReminder(ViewModel.COIDateOfExpiry, Common.Settings.COIReminderTime, string.Format(CommonLabelsAndMessages.COIReminder_Title, ViewModel.PlateNumber), string.Format(CommonLabelsAndMessages.COIReminder_Description, ViewModel.Description, ViewModel.PlateNumber), 7);
                    if (uri.ToString().EndsWith("/0"))
                    {
                        AndHUD.Shared.Dismiss(this);
                        AndHUD.Shared.ShowToast(this, "Failed to add an event. Please allow calendar modification for QLD Rego Check by going to permissions area of the app under settings.\n.", MaskType.None, TimeSpan.FromSeconds(5), true);
                    }
                    else
                    {
                        var intent = new Intent(Intent.ActionView).SetData(uri);
                        StartActivity(intent);
                    }
                }
                else
                {
                    AndHUD.Shared.Dismiss(this);
                    AndHUD.Shared.ShowToast(this, "Event cannot be added without Calendar permission.\n", MaskType.None, TimeSpan.FromSeconds(3), true);
                }
            });

            // Hands the LAM rules URL from Constants to whichever app handles ActionView for it.
            ViewModel.RegisterViewLAMRulesAction(() =>
            {
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(Common.Constants.URLS.LAM_RULES_URL));
                StartActivity(intent);
            });

            // Closing the activity returns the user to the screen that opened it.
            ViewModel.RegisterCancelAction(() =>
            {
                Finish();
            });

            // Opens the fixed renewal payment address in an external app through ActionView.
            ViewModel.RegisterPaynowAction(() =>
            {
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse("https://payments.example/renewregistration/public/Welcome.xhtml?utm_medium=app&utm_source=rego-check&utm_campaign=rego-check-app-renew"));
                StartActivity(intent);
            });

            // These buttons get underlined by OR-ing the underline bit into their existing paint
            // flags, which keeps other flags intact; each lookup is null-checked so a layout
            // without that button is tolerated.
            var cancelButton = FindViewById<Button>(Resource.Id.searchResultCancelButton);
            if (cancelButton != null)
                cancelButton.PaintFlags |= PaintFlags.UnderlineText;

            var addReminderButton = FindViewById<Button>(Resource.Id.searchResultAddReminderButton);
            if (addReminderButton != null)
                addReminderButton.PaintFlags |= PaintFlags.UnderlineText;

            var viewLAMRules = FindViewById<Button>(Resource.Id.viewLAMRulesButton);
            if (viewLAMRules != null)
                viewLAMRules.PaintFlags |= PaintFlags.UnderlineText;

            // Each entry is filled once from the view model. These lookups have no null check, so
            // every one of these ids must exist in the layout.
            var plateNumberEntry = FindViewById<TextInputEditText>(Resource.Id.plateNumberEntry);
            plateNumberEntry.Text = ViewModel.PlateNumber;

            var vinNumberEntry = FindViewById<TextInputEditText>(Resource.Id.vinNumberEntry);
            vinNumberEntry.Text = ViewModel.VIN;

            var descriptionEntry = FindViewById<TextInputEditText>(Resource.Id.descriptionEntry);
            descriptionEntry.Text = ViewModel.Description;

            var lamEntry = FindViewById<TextInputEditText>(Resource.Id.lamEntry);
            lamEntry.Text = ViewModel.LAM;

            var purposeOfUseEntry = FindViewById<TextInputEditText>(Resource.Id.purposeOfUseEntry);
            purposeOfUseEntry.Text = ViewModel.PurposeOfUse;

            var expiryEntry = FindViewById<TextInputEditText>(Resource.Id.expiryEntry);
            expiryEntry.Text = ViewModel.Expiry;

            var coiExpiryEntry = FindViewById<TextInputEditText>(Resource.Id.coiExpiryEntry);
            coiExpiryEntry.Text = ViewModel.COIEOTExpiry;

            var registrationStatusEntry = FindViewById<TextInputEditText>(Resource.Id.regoStatusBoolEntry);
            registrationStatusEntry.Text = ViewModel.Status;

            var atmEntry = FindViewById<TextInputEditText>(Resource.Id.atmEntry);
            atmEntry.Text = ViewModel.ATM;

            var tareEntry = FindViewById<TextInputEditText>(Resource.Id.tareEntry);
            tareEntry.Text = ViewModel.Tare;

            var nrtcEntry = FindViewById<TextInputEditText>(Resource.Id.nrtcEntry);
            nrtcEntry.Text = ViewModel.NRTC;

            var gvmEntry = FindViewById<TextInputEditText>(Resource.Id.gvmEntry);
            gvmEntry.Text = ViewModel.GVM;

            var gcmEntry = FindViewById<TextInputEditText>(Resource.Id.gcmEntry);
            gcmEntry.Text = ViewModel.GCM;
        }

        /// <summary>
        /// Rebuilds the toolbar menu after a favourite toggle, looking the toolbar up again instead
        /// of using the field; unlike OnViewModelSet, it does not touch the navigation icon.
        /// </summary>
        void SetFavouriteEnabledDisabled(bool enabled)
        {
            var toolBar = FindViewById<Toolbar>(Resource.Id.favouriteToolBar);
            if (toolBar != null)
            {
                toolBar.Title = Title;
                toolBar.Menu.Clear();

                if (enabled)
                {
                    toolBar.InflateMenu(Resource.Menu.favourite_enabled_menu);
                }
                else
                {
                    toolBar.InflateMenu(Resource.Menu.favourite_disabled_menu);
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Listeners are added here and removed in OnPause, so each resume adds one
            // subscription that the next pause takes away.
            if (toolBar != null)
            {
                toolBar.SetOnMenuItemClickListener(this);
                toolBar.NavigationClick += ToolBar_NavigationClick;
            }
        }

        /// <summary>
        /// The toolbar's back arrow closes the activity, the same as the cancel action.
        /// </summary>
        void ToolBar_NavigationClick(object sender, Android.Support.V7.Widget.Toolbar.NavigationClickEventArgs e)
        {
            Finish();
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (toolBar != null)
            {
                toolBar.SetOnMenuItemClickListener(null);
                toolBar.NavigationClick -= ToolBar_NavigationClick;
            }

            // Dismisses any HUD or toast still showing once the activity leaves the foreground.
            AndHUD.Shared.Dismiss(null);
        }

        protected override void OnDestroy()
        {
            // Drops the toolbar reference before the base teardown runs.
            toolBar = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Hides the base ViewModel with a typed version; the getter casts, so a view model of any
        /// other type throws InvalidCastException on access.
        /// </summary>
        public new SearchResultViewModel ViewModel
        {
            get { return (SearchResultViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        #region Menu
        /// <summary>
        /// For both favourite items: updates the view model's flag, swaps to the matching menu, and
        /// shows a two-second confirmation toast. Returning true marks the click as handled, and
        /// any other item goes to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_addFavourite:
                    {
                        ViewModel.IsFavourite = true;

                        SetFavouriteEnabledDisabled(true);
                        AndHUD.Shared.Dismiss(this);
                        AndHUD.Shared.ShowToast(this, CommonLabelsAndMessages.SEARCHRESULTSVIEW_FAVOURITE_ADDED, MaskType.None, TimeSpan.FromSeconds(2), true);

                        return true;
                    }
                case Resource.Id.action_removeFavourite:
                    {
                        ViewModel.IsFavourite = false;

                        SetFavouriteEnabledDisabled(false);
                        AndHUD.Shared.Dismiss(this);
                        AndHUD.Shared.ShowToast(this, CommonLabelsAndMessages.SEARCHRESULTSVIEW_FAVOURITE_REMOVED, MaskType.None, TimeSpan.FromSeconds(2), true);

                        return true;
                    }
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Toolbar menu clicks are routed through OnOptionsItemSelected, so the toolbar and the
        /// options menu share one handler.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem item)
        {

            return OnOptionsItemSelected(item);
        }
        #endregion


        #region Calendar
        /// <summary>
        /// Inserts an event into calendar 1 at the given hour on the expiry date, then adds a
        /// reminder remDays before it. Returns the new event's URI, ending in "/0" when none was made.
        /// </summary>
        private Android.Net.Uri CreateCalendarEventWithReminder(DateTime date, int hour, string title, string description, int remDays)
        {
            ContentValues eventValues = new ContentValues();

            // The event is written to calendar row 1; no lookup of the device's available
            // calendars is made here.
            eventValues.Put("calendar_id", 1);
            eventValues.Put("title", title);
            eventValues.Put("description", description);

            // Copies the ticks with a UTC kind; only Year, Month and Day are read afterwards, so
            // the stored date is used as is, with no time-zone conversion.
            var dtShort = new DateTime(date.Ticks, DateTimeKind.Utc);
            // Start is hour:00 and end is ten minutes later, both as local time in the device's
            // default zone; hour 9, for example, gives an event from 09:00 to 09:10 on the expiry
            // day.
            eventValues.Put("dtstart", GetDateTimeMS(dtShort.Year, dtShort.Month, dtShort.Day, hour, 0));
            eventValues.Put("dtend", GetDateTimeMS(dtShort.Year, dtShort.Month, dtShort.Day, hour, 10));
            Console.WriteLine("GetDateTime: {0}", GetDateTimeMS(dtShort.Year, dtShort.Month, dtShort.Day, hour, 0));
            Console.WriteLine("GetDateTime plus 10: {0}", GetDateTimeMS(dtShort.Year, dtShort.Month, dtShort.Day, hour, 10));
            // The zone ids written here match the default zone GetDateTimeMS used to turn the
            // wall-clock times into milliseconds.
            eventValues.Put("eventTimezone", Java.Util.TimeZone.Default.ID);
            eventValues.Put("eventEndTimezone", Java.Util.TimeZone.Default.ID);
            Console.WriteLine("TimeZoneID: {0}", Java.Util.TimeZone.Default.ID);

            Android.Net.Uri uri = ContentResolver.Insert(CalendarContract.Events.ContentUri, eventValues);
            Console.WriteLine("Uri for new event: {0}", uri);

            // A failed insert gives null.
            if (uri == null)
                return Android.Net.Uri.Parse(CalendarContract.Events.ContentUri + "/0");

            // LastPathSegment holds the new event's row ID, which the reminder row must reference.
            long eventId = long.Parse(uri.LastPathSegment);

            // The reminder row points back to the event by event_id. minutes counts back from the
            // event start, so remDays 3 gives 3 * 24 * 60 = 4320 and remDays 7 gives 10080.
            ContentValues reminders = new ContentValues();
            reminders.Put("event_id", eventId);
            reminders.Put("minutes", remDays * 24 * 60);

            // The reminder insert result is only logged, and the event URI is returned either way,
            // so callers treat the call as a success whenever the event row was created.
            var uriReminders = ContentResolver.Insert(CalendarContract.Reminders.ContentUri, reminders);
            Console.WriteLine("Uri for new event: {0}", uriReminders);

            return uri;
        }

        /// <summary>
        /// Turns a wall-clock date and time in the device's default time zone into epoch
        /// milliseconds through a Java Calendar.
        /// </summary>
        private long GetDateTimeMS(int yr, int month, int day, int hr, int min)
        {
            Java.Util.Calendar c = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            c.Set(Java.Util.CalendarField.DayOfMonth, day);
            c.Set(Java.Util.CalendarField.HourOfDay, hr);
            c.Set(Java.Util.CalendarField.Minute, min);
            // Java Calendar months start at 0, so month 12 (December) is set as 11.
            c.Set(Java.Util.CalendarField.Month, month - 1);
            c.Set(Java.Util.CalendarField.Year, yr);

            return c.TimeInMillis;
        }
        #endregion
    }
}
