/*
 * Drives the booted app through the result screen's actions and checks what each one sends out:
 * calendar events and their reminder offsets, the renewal and rules pages opened by intent, the
 * update prompt that follows the served appversion.txt, and the server message. Device tests start
 * from Phones.Ready or Phones.Boot and read the screen text that each phone command returns.
 * Phones.Serve swaps a file in the served data folder for the length of one test and puts it back
 * on disposal. Tests that reuse one home folder across two boots show what the app keeps between
 * runs. The last two tests call AppVersionHelper and AppMessageService directly, without a phone.
 */
using Device;
using GARDANIA.RegoCheck.Common;
using GARDANIA.RegoCheck.Droid;
using Xunit;
using static GARDANIA.RegoCheck.Common.Constants;

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// The result screen's reminder, renew and LAM buttons, the published-version check and the server messages.
    /// </summary>
    public class ResultActionTests
    {
        /// <summary>
        /// Published version documents keyed by platform. Newer is one minor step above Same
        /// (10.1.0 against 10.0.0). The theory below maps Newer to RequiresUpdate and Same to Ok,
        /// so the app under test counts as current at 10.0.
        /// </summary>
        const string Newer = "{\"Android\":{\"Major\":10,\"Minor\":1,\"Build\":0}}";
        const string Same = "{\"Android\":{\"Major\":10,\"Minor\":0,\"Build\":0}}";

        /// <summary>A registered car expiring the given number of days from today.</summary>
        static string Record(string plate, int days) =>
            "<Record><TransportRegistration><PlateNo><PlateNo>" + plate + "</PlateNo></PlateNo>"
            + "<PurposeOfUse><Code>PRIV</Code><Name>PRIVATE</Name></PurposeOfUse><EffectivePeriod><StartTime>2020-01-01T00:00:00</StartTime>"
            + "<EndTime>" + DateTime.Today.AddDays(days).ToString("yyyy-MM-dd") + "T00:00:00</EndTime></EffectivePeriod>"
            + "<Status><Code>REGISTERED</Code><Name>REGISTERED</Name></Status></TransportRegistration>"
            + "<MotorVehicle><Vin>VIN" + plate + "</Vin><Description>TEST CAR</Description><GrossVehicleMass>2000</GrossVehicleMass></MotorVehicle></Record>";

        /// <summary>
        /// The first tap asks for calendar permission. Deny stores nothing and shows a toast. Allow
        /// stores event 1 and opens it with a VIEW intent. A later tap skips the prompt because the
        /// grant is kept.
        /// </summary>
        [Fact]
        public void AddReminderAsksForTheCalendarThenStoresTheEventAndOpensIt()
        {
            using var phone = Phones.Ready();
            // This plate gives an enabled reminder button. OLD123 at the end shows the same button
            // disabled.
            Assert.DoesNotContain("(disabled)", Phones.Search(phone, "123ABC"));

            Assert.Contains("permission: Allow QLD Rego Check to access your calendar?", phone.Send("tap searchResultAddReminderButton"));
            Assert.Contains("toast: Event cannot be added without Calendar permission.", phone.Send("tap \"Deny\""));
            // Shows that the denied attempt stored no event at all.
            Assert.Contains("calendar: 0 events", phone.Send("calendar"));

            phone.Send("tap searchResultAddReminderButton");
            Assert.Contains("sent: android.intent.action.VIEW content://com.android.calendar/events/1", phone.Send("tap \"Allow\""));
            var calendar = phone.Send("calendar");
            // The event is a ten-minute slot from 13:00 on the registration's expiry date.
            Assert.Contains("\"Rego renewal due for 123ABC\" 2030-06-30 13:00 to 13:10", calendar);
            // 4320 minutes is 72 hours, so the alert fires three days before the event.
            Assert.Contains("reminder: 4320 minutes before", calendar);

            // A second add creates event 2 rather than reusing event 1, and no permission line
            // appears.
            var again = phone.Send("tap searchResultAddReminderButton");
            Assert.DoesNotContain("permission:", again);
            Assert.Contains("sent: android.intent.action.VIEW content://com.android.calendar/events/2", again);

            phone.Send("back");
            Assert.Contains("[searchResultAddReminderButton] Button \"Add reminder\" (disabled)", Phones.Search(phone, "OLD123"));
        }

        [Fact]
        public void InspectionReminderShowsOnlyWithAProgrammedInspectionAndFallsSevenDaysBefore()
        {
            using var phone = Phones.Ready();
            // 123ABC's result has no inspection, so its result has no inspection reminder button.
            // HV456 shows an inspection expiry, so its result has one.
            Assert.DoesNotContain("addcoireminderbutton", Phones.Search(phone, "123ABC"));
            phone.Send("back");
            Phones.Search(phone, "HV456");
            phone.Send("tap addcoireminderbutton");
            Assert.Contains("sent: android.intent.action.VIEW content://com.android.calendar/events/1", phone.Send("tap \"Allow\""));
            var calendar = phone.Send("calendar");
            Assert.Contains("\"Certificate of inspection due for HV456\" 2030-09-01 13:00", calendar);
            // 10080 minutes is seven days, the lead time named in the test.
            Assert.Contains("reminder: 10080 minutes before", calendar);
        }

        [Fact]
        public void RenewNowShowsNearOrJustAfterExpiryAndOpensTheRenewalPage()
        {
            // Served before Ready boots, so the app reads these records on its first search. The
            // expiry offsets follow RulesTests. 30 days ahead is within five weeks, so the button
            // shows. 56 days ahead is past five weeks, so it does not. 61 days ago is under three
            // months expired, so it shows. Disposal runs in reverse order: the phone closes first,
            // then the file is restored.
            using var data = Phones.Serve("renew-test.xml", "<Records>" + Record("SOON1", 30) + Record("LATER1", 56) + Record("GONE1", -61) + "</Records>");
            using var phone = Phones.Ready();
            Assert.Contains("[renewNowButton] Button \"Renew Now\"", Phones.Search(phone, "SOON1"));
            Assert.Contains("sent: android.intent.action.VIEW https://payments.example/renewregistration/public/Welcome.xhtml?utm_medium=app",
                phone.Send("tap renewNowButton"));
            phone.Send("back");
            Assert.DoesNotContain("renewNowButton", Phones.Search(phone, "LATER1"));
            phone.Send("back");
            Assert.Contains("[renewNowButton] Button \"Renew Now\"", Phones.Search(phone, "GONE1"));
        }

        [Fact]
        public void LamRulesShowForALearnerApprovedMotorcycleAndOpenTheRulesPage()
        {
            using var phone = Phones.Ready();
            Assert.DoesNotContain("viewLAMRulesButton", Phones.Search(phone, "123ABC"));
            phone.Send("back");
            Phones.Search(phone, "LAM12");
            // LAM12 gets the rules button and 123ABC does not. The intent carries the shared
            // LAM_RULES_URL constant.
            Assert.Contains("sent: android.intent.action.VIEW " + URLS.LAM_RULES_URL, phone.Send("tap viewLAMRulesButton"));
        }

        [Fact]
        public void ANewerPublishedVersionPromptsOnceAndDisablesSearch()
        {
            // The newer version is served before boot, so the check made at start already sees it.
            // The prompt appears on the Search section and the search button is disabled.
            using var data = Phones.Serve("appversion.txt", Newer);
            var home = Phones.NewHome();
            using (var phone = Phones.Ready(home))
            {
                var screen = phone.Screen();
                Assert.Contains("dialog \"Update available\": Update to the new version to run a search", screen);
                Assert.Contains("[searchButton] Button \"Search\" (disabled)", screen);
                Assert.Contains("sent: android.intent.action.VIEW " + URLS.ANDROID_UPDATE_URL, phone.Send("tap \"Update Now\""));
                // Going to Home through drawer row 1 and back into Search raises no second dialog
                // in the same run. The search screen's upgradebutton still sends the update link.
                phone.Send("nav");
                phone.Send("pick left_drawer 1");
                Assert.DoesNotContain("dialog", phone.Send("tap regoCheckButton"));
                Assert.Contains("sent: android.intent.action.VIEW " + URLS.ANDROID_UPDATE_URL, phone.Send("tap upgradebutton"));
            }
            // A second boot on the same home shows the prompt again. Ignore closes it and sends
            // nothing, so the one-prompt limit holds within a single run.
            using (var phone = Phones.Ready(home))
            {
                Assert.Contains("buttons: [Ignore] [Update Now]", phone.Screen());
                var screen = phone.Send("tap \"Ignore\"");
                Assert.DoesNotContain("dialog", screen);
                Assert.DoesNotContain("sent:", screen);
            }
        }

        [Theory]
        [InlineData(Same)]
        [InlineData(null)]   // version file unreachable
        public void TheSameVersionOrNoVersionFileLetsSearchRun(string version)
        {
            // A null version makes Serve delete appversion.txt. The check then finds no file, no
            // prompt appears and a search reaches SearchResultView.
            using var data = Phones.Serve("appversion.txt", version);
            using var phone = Phones.Ready();
            Assert.DoesNotContain("Update available", phone.Screen());
            Assert.Contains("activity SearchResultView", Phones.Search(phone, "123ABC"));
        }

        [Fact]
        public void AnUnseenMessageShowsOnLandingAndSearchUntilOkThenNeverAgain()
        {
            var home = Phones.NewHome();
            // Boot rather than Ready is used here, so the unseen message is still on screen and
            // its handling is tested directly.
            using (var phone = Phones.Boot(home))
            {
                var screen = phone.Screen();
                Assert.Contains("dialog \"Planned maintenance\": Registration checks may be unavailable", screen);
                Assert.DoesNotContain("notice", screen);
                // Back closes the dialog without marking the message seen. It shows again once the
                // terms are accepted, and only OK stops it.
                phone.Send("back");
                phone.Send("tap regoCheckButton");
                Assert.Contains("dialog \"Planned maintenance\"", phone.Send("tap acceptTermsButton"));
                Assert.DoesNotContain("dialog", phone.Send("tap \"OK\""));
                phone.Send("nav");
                // Returning to Home through the drawer after OK raises no dialog.
                Assert.DoesNotContain("dialog", phone.Send("pick left_drawer 1"));
            }
            // A restart on the same home folder shows no dialog, either while waiting on Landing
            // or on entering Rego Check, so the seen mark is stored in the home folder.
            using (var phone = Phones.Boot(home))
            {
                Assert.DoesNotContain("dialog", phone.Send("wait 1500"));
                Assert.DoesNotContain("dialog", phone.Send("tap regoCheckButton"));
            }
        }

        [Theory]
        [InlineData(Newer, App.VersionStatus.RequiresUpdate, false)]
        [InlineData(Same, App.VersionStatus.Ok, true)]
        [InlineData("{\"Android\":{\"Major\":9,\"Minor\":11,\"Build\":0}}", App.VersionStatus.Ok, true)]
        [InlineData(null, App.VersionStatus.Unknown, true)]
        public async Task VersionStatusFollowsThePublishedVersion(string version, App.VersionStatus status, bool canSearch)
        {
            // The Android context is process-wide. It is installed only when no earlier test has
            // done so, with its own fresh data folder.
            if (Android.App.Application.Context == null)
                Android.App.Application.Install(typeof(Util).Assembly, AppContext.BaseDirectory, Phones.NewHome());
            // ApplicationVersionStatus is static. Resetting it stops one row's result from leaking
            // into the next.
            App.ApplicationVersionStatus = App.VersionStatus.Unknown;
            using var data = Phones.Serve("appversion.txt", version);
            Assert.Equal(status, await AppVersionHelper.UpdateApplicationVersionStatus());
            // Search is allowed for Ok and for Unknown (no version file) and blocked only for
            // RequiresUpdate. The 9.11.0 row shows that the major number decides before the minor.
            Assert.Equal(canSearch, AppVersionHelper.CanExecuteSearch());
        }

        [Fact]
        public async Task AViewedMessageIsNoLongerReturned()
        {
            // Starts from an empty store of viewed messages, so message 1 counts as unseen. After
            // ViewedAppMessage the same platform gets an empty list.
            AppData.Fresh<AppMessageView>();
            var service = new AppMessageService();
            var messages = await service.GetAppMessage(PLATFORM_DROID);
            Assert.Equal(new[] { 1 }, messages.Select(m => m.Id));
            await service.ViewedAppMessage(messages[0]);
            Assert.Empty(await service.GetAppMessage(PLATFORM_DROID));
        }
    }
}
