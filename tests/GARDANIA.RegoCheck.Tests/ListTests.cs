/*
 * Runs the device tests through Phone.Send, which takes a text command and returns a text dump of
 * the screen that follows. The helpers Search, Searched, Section and Before build on it, and the
 * assertions look in that text for views, dialogs, toasts and menus. Phones.NewHome gives a folder
 * that Ready and Boot can share, so data survives from one phone session to the next. Phones.Serve
 * supplies a named file such as registrations.xml or appversion.txt while its using block lasts.
 * The view model tests write rows straight into tables emptied by AppData.Fresh, and they share
 * the static Settings.AcceptedTerms and App.ApplicationVersionStatus; AppData turns off xUnit
 * parallel runs, so the tests run one at a time.
 */
using Device;
using GARDANIA.RegoCheck.Common;
using Xunit;
using static GARDANIA.RegoCheck.Common.Constants.CommonLabelsAndMessages;

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// Search History and Favourites: each job through the device, then the list view models' rules.
    /// </summary>
    public class ListTests
    {
        /// <summary>
        /// Fails unless the result screen shows the plate in the plate entry, and returns that
        /// screen so callers can also check its menu.
        /// </summary>
        static string Search(Phone phone, string plate)
        {
            var screen = Phones.Search(phone, plate);
            Assert.Contains($"[plateNumberEntry] EditText \"{plate}\"", screen);
            return screen;
        }

        /// <summary>
        /// Each search is followed by back, so the plates are saved in the given order and the last
        /// one is the newest row.
        /// </summary>
        static void Searched(Phone phone, params string[] plates)
        {
            foreach (var plate in plates)
            {
                Search(phone, plate);
                phone.Send("back");
            }
        }

        /// <summary>Opens a drawer section: 2 Search, 3 Search History, 4 Favourites.</summary>
        static string Section(Phone phone, int row)
        {
            // The drawer has to be opened before one of its rows can be picked; the reply to the
            // pick is the section's screen.
            phone.Send("nav");
            return phone.Send("pick left_drawer " + row);
        }

        /// <summary>
        /// Passes only if first is present and its first match comes before that of second; a
        /// missing second gives an IndexOf of -1 and fails. The screen text is the failure message.
        /// </summary>
        static void Before(string screen, string first, string second) =>
            Assert.True(screen.IndexOf(first) >= 0 && screen.IndexOf(first) < screen.IndexOf(second), screen);

        [Fact]
        public void HistoryListsNewestFirstAndARowSearchesAgainWithoutSavingIt()
        {
            using var phone = Phones.Ready();
            Searched(phone, "123ABC", "HV456");

            var list = Section(phone, 3);
            Assert.Contains("Toolbar \"Search History\"", list);
            // A row shows the description, then the plate and VIN separated by two spaces, then
            // today's date as dd/MM/yyyy.
            Assert.Contains($"Text \"2019 TOYOTA HILUX UTILITY\" | Text \"123ABC  VIN:JTFBT3CD10W123456\" | Text \"Last searched {DateTime.Now:dd/MM/yyyy}\"", list);
            Before(list, "HV456", "123ABC");

            // Rows are numbered from 1, newest first, so row 2 is 123ABC; picking it opens that
            // plate's result.
            Assert.Contains("[plateNumberEntry] EditText \"123ABC\"", phone.Send("pick searchHistoryListRecycleView 2"));
            phone.Send("back");
            phone.Send("back");
            // Searched again from the list, 123ABC keeps its place: it was not saved a second time.
            Before(Section(phone, 3), "HV456", "123ABC");

            // With registrations.xml served as an empty Records element, searching from the list
            // asks the registry again instead of showing the stored row, and gets No vehicle
            // found.
            using (Phones.Serve("registrations.xml", "<Records/>"))
                Assert.Contains("error: No vehicle found.", phone.Send("pick searchHistoryListRecycleView 1"));
        }

        [Fact]
        public void RowMenuSearchesOrDeletesAfterAsking()
        {
            using var phone = Phones.Ready();
            Searched(phone, "123ABC", "HV456");
            Section(phone, 3);

            // The row menu offers Delete, Cancel and Search, in that button order.
            Assert.Contains($"dialog \"{SEARCH_HISTORY_OPTIONS_DIALOG_TITLE}\"\n  buttons: [Delete] [Cancel] [Search]", phone.Send("tap itemMenuButton 1"));
            Assert.Contains($"dialog \"{CONFIRM_DELETE_TITLE}\": {CONFIRM_DELETE_MESSAGE}", phone.Send("tap \"Delete\""));
            // No keeps the row, so HV456 is still listed.
            Assert.Contains("HV456", phone.Send("tap \"No\""));
            phone.Send("tap itemMenuButton 1");
            phone.Send("tap \"Delete\"");
            // Yes deletes the top row, HV456, and leaves 123ABC, which becomes row 1 for the next
            // tap.
            var list = phone.Send("tap \"Yes\"");
            Assert.DoesNotContain("HV456", list);
            Assert.Contains("123ABC", list);

            phone.Send("tap itemMenuButton 1");
            Assert.Contains("[plateNumberEntry] EditText \"123ABC\"", phone.Send("tap \"Search\""));
        }

        [Fact]
        public void ClearItemShowsOnlyWhileHistoryHasRows()
        {
            using var phone = Phones.Ready();
            // A fresh phone has no history, so the clear item is missing; row 2 then returns to
            // Search before the plate is searched.
            Assert.DoesNotContain("action_clearHistory", Section(phone, 3));
            Section(phone, 2);
            Searched(phone, "123ABC");

            Assert.Contains("[action_clearHistory]", Section(phone, 3));
            Assert.Contains($"dialog \"{CLEAR_HISTORY_TITLE}\": {CLEAR_HISTORY_MESSAGE}", phone.Send("menu action_clearHistory"));
            Assert.Contains("123ABC", phone.Send("tap \"No\""));
            phone.Send("menu action_clearHistory");
            var list = phone.Send("tap \"Yes\"");
            Assert.DoesNotContain("123ABC", list);
            Assert.DoesNotContain("action_clearHistory", list);
        }

        [Fact]
        public void StarAddsAndRemovesTheFavourite()
        {
            using var phone = Phones.Ready();
            Search(phone, "123ABC");
            // Adding shows a toast and swaps the menu item to its remove form.
            var added = phone.Send("menu action_addFavourite");
            Assert.Contains("toast: " + SEARCHRESULTSVIEW_FAVOURITE_ADDED, added);
            Assert.Contains("menu: [action_removeFavourite]", added);
            phone.Send("back");

            // A later search of the same plate still offers remove, so the favourite stays tied to
            // the plate from one search to the next.
            Assert.Contains("menu: [action_removeFavourite]", Search(phone, "123ABC"));
            var removed = phone.Send("menu action_removeFavourite");
            Assert.Contains("toast: " + SEARCHRESULTSVIEW_FAVOURITE_REMOVED, removed);
            Assert.Contains("menu: [action_addFavourite]", removed);
        }

        [Fact]
        public void FavouritesListSearchesDeletesAndClears()
        {
            using var phone = Phones.Ready();
            foreach (var plate in new[] { "123ABC", "HV456" })
            {
                Search(phone, plate);
                phone.Send("menu action_addFavourite");
                phone.Send("back");
            }

            // Favourites are also newest first: HV456, starred last, comes above 123ABC.
            var list = Section(phone, 4);
            Assert.Contains("Toolbar \"Favourites\"", list);
            Before(list, "HV456", "123ABC");
            var result = phone.Send("pick searchHistoryListRecycleView 2");
            Assert.Contains("[plateNumberEntry] EditText \"123ABC\"", result);
            // A result opened from Favourites already offers remove.
            Assert.Contains("menu: [action_removeFavourite]", result);
            phone.Send("back");

            Assert.Contains($"dialog \"{FAVOURITES_OPTIONS_DIALOG_TITLE}\"\n  buttons: [Delete] [Cancel] [Search]", phone.Send("tap itemMenuButton 1"));
            Assert.Contains($"dialog \"{CONFIRM_DELETE_FAVOURITES_TITLE}\": {CONFIRM_DELETE_FAVOURITES_MESSAGE}", phone.Send("tap \"Delete\""));
            list = phone.Send("tap \"Yes\"");
            Assert.DoesNotContain("HV456", list);
            Assert.Contains("123ABC", list);

            // Favourites reuse the action_clearHistory menu item but ask with their own title and
            // message.
            Assert.Contains($"dialog \"{CLEAR_FAVOURITES_TITLE}\": {CLEAR_FAVOURITES_MESSAGE}", phone.Send("menu action_clearHistory"));
            Assert.DoesNotContain("123ABC", phone.Send("tap \"Yes\""));
        }

        /// <summary>
        /// Once accepted, nothing in the app withdraws the terms, so history rows without accepted terms
        /// are reached here by losing the app's preferences (settings.json) while its database stays.
        /// </summary>
        [Fact]
        public void ListSearchAsksForTermsThenIsDisabledWhileAnUpdateIsRequired()
        {
            var home = Phones.NewHome();
            using (var first = Phones.Ready(home))
                Searched(first, "123ABC");
            File.Delete(Path.Combine(home, "settings.json"));
            // A published Android version of 99.0.0 is above the app's own, so the app requires an
            // update when it starts.
            using var update = Phones.Serve("appversion.txt", "{\"Android\":{\"Major\":99,\"Minor\":0,\"Build\":0},\"Message\":\"\"}");
            using var phone = Phones.Boot(home);

            // The update dialog appears over the first screen; ignoring it leaves the list usable,
            // but a row search then goes to the terms first.
            Assert.Contains($"dialog \"{APP_UPDATED_REQUIRED_TITLE}\"", Section(phone, 3));
            phone.Send($"tap \"{CONFIRM_UPDATEVERSION_BTNIGNORE}\"");
            Assert.Contains("activity AcceptTermsView", phone.Send("pick searchHistoryListRecycleView 1"));
            phone.Send("tap acceptTermsButton");
            // Once the terms are accepted, the same row is refused with the search-disabled
            // dialog, because the update is still required.
            Assert.Contains($"dialog \"{APP_UPDATED_REQUIRED_SEARCH_DISABLED_TITLE}\": {APP_UPDATED_REQUIRED_SEARCH_DISABLED_MESSAGE}", phone.Send("pick searchHistoryListRecycleView 1"));
        }

        [Fact]
        public void HistoryFavouritesAndTermsSurviveARestart()
        {
            var home = Phones.NewHome();
            using (var first = Phones.Ready(home))
            {
                Search(first, "123ABC");
                first.Send("menu action_addFavourite");
            }

            using var phone = Phones.Boot(home);
            // The terms were accepted in the first session, so the start button goes straight to
            // the Search screen.
            Assert.Contains("Toolbar \"Search\"", phone.Send("tap regoCheckButton"));
            Assert.Contains("123ABC  VIN:JTFBT3CD10W123456", Section(phone, 3));
            var favourites = Section(phone, 4);
            Assert.Contains("Toolbar \"Favourites\"", favourites);
            Assert.Contains("123ABC  VIN:JTFBT3CD10W123456", favourites);
        }

        [Fact]
        public void HistoryRowsAreNewestFirstAndDeleteAndClearShowAfterReload()
        {
            var history = AppData.Fresh<SearchTerm>();
            // The rows are added out of date order (three days ago, today, yesterday), so the
            // expected NEW1, MID1, OLD1 order has to come from sorting on SearchedDate, not from
            // insertion order.
            foreach (var (plate, days) in new[] { ("OLD1", -3), ("NEW1", 0), ("MID1", -1) })
                history.Add(new SearchTerm { Plate = plate, SearchedDate = DateTime.Now.AddDays(days) }).Wait();

            var list = new SearchHistoryListViewModel();
            Assert.Equal(new[] { "NEW1", "MID1", "OLD1" }, list.Items.Select(row => row.Plate));
            // Each row holds a reference to the list that made it.
            Assert.All(list.Items, row => Assert.Same(list, row.ParentList));

            list.DeleteSearchHistoryItem(list.Items[1]);
            // Items is read only after Reload, so the checks show the rows are gone from the
            // table, not just from the loaded list.
            list.Reload();
            Assert.Equal(new[] { "NEW1", "OLD1" }, list.Items.Select(row => row.Plate));
            list.ClearSearchHistory();
            list.Reload();
            Assert.False(list.HasItems);
        }

        [Fact]
        public void FavouritesAreNewestFirstAndDeleteAndClearTouchOnlyFavourites()
        {
            var history = AppData.Fresh<SearchTerm>();
            history.Add(new SearchTerm { Plate = "HIST1", SearchedDate = DateTime.Now }).Wait();
            var favourites = AppData.Fresh<Favourite>();
            favourites.Add(new Favourite { PlateNumber = "FAV1", ItemGuid = "g1", FavouritedDate = DateTime.Now.AddDays(-1) }).Wait();
            favourites.Add(new Favourite { PlateNumber = "FAV2", ItemGuid = "g2", FavouritedDate = DateTime.Now }).Wait();

            var list = new FavouriteListViewModel();
            // Favourites sort on FavouritedDate: FAV2 from today is above FAV1 from yesterday.
            Assert.Equal(new[] { "FAV2", "FAV1" }, list.Items.Select(row => row.Plate));
            list.DeleteSearchHistoryItem(list.Items[0]);
            list.Reload();
            Assert.Equal(new[] { "FAV1" }, list.Items.Select(row => row.Plate));
            list.ClearSearchHistory();
            list.Reload();
            Assert.False(list.HasItems);
            // Clearing favourites leaves the history row added at the start in place.
            Assert.Single(history.AllSync());
        }

        [Theory]
        [InlineData(false, App.VersionStatus.Ok, "terms")]
        [InlineData(true, App.VersionStatus.RequiresUpdate, "upgrade")]
        [InlineData(true, App.VersionStatus.Unknown, "search ROW1")]
        public void ARowSearchesOnlyWithAcceptedTermsAndNoUpdateRequired(bool accepted, App.VersionStatus status, string expected)
        {
            AppData.Fresh<SearchTerm>().Add(new SearchTerm { Plate = "ROW1", SearchedDate = DateTime.Now }).Wait();
            var list = new SearchHistoryListViewModel();
            var ran = new List<string>();
            list.RegisterSearchAction(row => ran.Add("search " + row.Plate));
            list.RegisterShowTermsAndConditionsAction(() => ran.Add("terms"));
            list.RegisterUpgradeAction(() => ran.Add("upgrade"));

            // These two values are static and read by other tests, so they are saved here and
            // restored in finally even when Execute throws.
            var before = (Settings.AcceptedTerms, App.ApplicationVersionStatus);
            try
            {
                Settings.AcceptedTerms = accepted;
                App.ApplicationVersionStatus = status;
                list.Items[0].TriggerSearchCommand.Execute();
            }
            finally
            {
                (Settings.AcceptedTerms, App.ApplicationVersionStatus) = before;
            }
            // Exactly one action runs for the tap.
            Assert.Equal(new[] { expected }, ran);
        }
    }
}
