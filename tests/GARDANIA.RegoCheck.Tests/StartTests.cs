/*
 * Covers the app's start: Home with its Landing section, the drawer, Back, the terms of use and
 * the Landing links. Start boots the app and closes the server message if it shows, stopping short
 * of the terms, unlike Phones.Ready. Open picks a drawer row, and Sent builds the expected intent
 * line. Tests that reuse a home folder show that accepting the terms persists across a restart.
 */
using Device;
using Xunit;
using static GARDANIA.RegoCheck.Common.Constants.CommonLabelsAndMessages;
using static GARDANIA.RegoCheck.Common.Constants.URLS;

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// Start: the launcher, Home with its drawer and Landing section, Back, the terms of use and the Landing links.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The Landing section's toolbar, marked (nav). Tests use it to tell that Landing is
        /// showing.
        /// </summary>
        const string Landing = "[toolbar] Toolbar \"QLD Rego Check\" (nav)";

        /// <summary>Boots and closes the server message, leaving the Landing section.</summary>
        static Phone Start(string home = null)
        {
            var phone = Phones.Boot(home);
            // The message shows only while unseen, so OK is tapped only when its button is on
            // screen.
            if (phone.Screen().Contains("buttons: [OK]"))
                phone.Send("tap \"OK\"");
            return phone;
        }

        static string Open(Phone phone, int row)
        {
            phone.Send("nav");
            return phone.Send("pick left_drawer " + row);
        }

        /// <summary>
        /// The trailing newline makes a match require the whole URL, not just a prefix.
        /// </summary>
        static string Sent(string url) => $"sent: android.intent.action.VIEW {url}\n";

        [Fact]
        public void StartShowsHomeWithTheLandingButtonsAndTheDrawerMenu()
        {
            using var phone = Start();
            var screen = phone.Screen();
            Assert.StartsWith("activity HomeView \"Home\"", screen);
            Assert.Contains(Landing, screen);
            Assert.Contains("[regoCheckButton] Button \"Rego Check\"", screen);
            Assert.Contains("[info_online_services] Button \"Online Services\"", screen);
            Assert.Contains("[viewTermsOfUseButton] Button \"View terms of use on our website\"", screen);

            var drawer = phone.Send("nav");
            Assert.Contains("1. (checked) Image <ic_home> | Text \"Home\"", drawer);
            Assert.Contains("2. Image <ic_magnify> | Text \"Search\"", drawer);
            Assert.Contains("3. Image <ic_history> | Text \"Search History\"", drawer);
            Assert.Contains("4. Image <ic_star_grey> | Text \"Favourites\"", drawer);
        }

        [Fact]
        public void DrawerRowsOpenTheirSectionsCheckedAndReopeningTheShownOneKeepsIt()
        {
            using var phone = Start();
            // Each row opens its section, closes the drawer and becomes the checked row. Back
            // follows each so the next row starts from Landing; Home goes last.
            foreach (var (row, title, view) in new[] { (2, "Search", "[searchButton]"), (3, "Search History", "[searchHistoryListRecycleView]"), (4, "Favourites", "List"), (1, "QLD Rego Check", "[regoCheckButton]") })
            {
                var screen = Open(phone, row);
                Assert.Contains($"[toolbar] Toolbar \"{title}\"", screen);
                Assert.Contains(view, screen);
                Assert.DoesNotContain("[left_drawer]", screen);
                Assert.Contains($"{row}. (checked) Image", phone.Send("nav"));
                phone.Send("back");
            }

            // The two list sections are told apart by their fragment types.
            Open(phone, 4);
            // Switching between the two list sections updates the toolbar each time.
            Assert.Contains("[toolbar] Toolbar \"Search History\"", Open(phone, 3));
            Assert.Contains("[toolbar] Toolbar \"Favourites\"", Open(phone, 4));

            Open(phone, 2);
            phone.Send("type edtPlateSearch ABC");
            // Reopening Search while it is shown keeps the typed text, so the section is not
            // rebuilt.
            Assert.Contains("[edtPlateSearch] AutoComplete \"ABC\"", Open(phone, 2));
        }

        [Fact]
        public void BackFromASectionReturnsToLandingAndBackOnHomeEndsTheApp()
        {
            // Ready reaches Search through Rego Check, which puts Landing on the fragment back stack.
            using var phone = Phones.Ready();
            // Back from a section returns to Landing. A second Back on Home ends the app, which
            // phone.Ended reports.
            Open(phone, 3);
            var landing = phone.Send("back");
            Assert.Contains(Landing, landing);
            Assert.Contains("[regoCheckButton]", landing);
            Assert.False(phone.Ended);

            Assert.Contains("app ended", phone.Send("back"));
            Assert.True(phone.Ended);
        }

        [Fact]
        public void TermsScreenViewsTheTermsAndDeclineOrBackReturnToLanding()
        {
            using var phone = Start();
            var terms = phone.Send("tap regoCheckButton");
            Assert.Contains("activity AcceptTermsView \"Terms of Use\"", terms);
            Assert.Contains($"Text \"{ACCEPT_TERMS_TITLE}\"", terms);
            Assert.Contains($"Text \"{ACCEPT_TERMS_MESSAGE}\"", terms);
            Assert.Contains("[ViewTermsButton] Button \"View terms of use on our website\"", terms);
            Assert.Contains("[acceptTermsButton] Button \"Accept\"", terms);
            Assert.Contains("[declineTermsButton] Button \"Decline\"", terms);
            // The terms screen's link sends the install-time terms URL.
            Assert.Contains(Sent(TERMS_OF_USE_INSTALL_URL), phone.Send("tap ViewTermsButton"));

            // Decline shows a dialog, and its OK returns to Landing. Back from the terms screen
            // also returns to Landing. Neither records acceptance, so Rego Check shows the terms
            // again.
            Assert.Contains($"dialog \"{TERMS_OF_USE_DECLINED_TITLE}\": {TERMS_OF_USE_DECLINED_MESSAGE}", phone.Send("tap declineTermsButton"));
            Assert.Contains(Landing, phone.Send("tap \"OK\""));

            phone.Send("tap regoCheckButton");
            var back = phone.Send("back");
            Assert.Contains(Landing, back);
            Assert.Contains("activity AcceptTermsView", phone.Send("tap regoCheckButton"));
        }

        [Fact]
        public void AcceptedTermsGoOnToSearchAndRegoCheckGoesStraightThereAlsoAfterARestart()
        {
            var home = Phones.NewHome();
            using (var phone = Start(home))
            {
                phone.Send("tap regoCheckButton");
                // Accept leads straight to Search. After Back, Rego Check skips the terms.
                Assert.Contains("[toolbar] Toolbar \"Search\"", phone.Send("tap acceptTermsButton"));
                phone.Send("back");
                Assert.Contains("[toolbar] Toolbar \"Search\"", phone.Send("tap regoCheckButton"));
            }

            // The restart reuses the home folder, so the accepted terms are remembered.
            using var restarted = Start(home);
            var search = restarted.Send("tap regoCheckButton");
            Assert.DoesNotContain("AcceptTermsView", search);
            Assert.Contains("[toolbar] Toolbar \"Search\"", search);
        }

        [Fact]
        public void LandingLinksSendTheTermsAndOnlineServicesUrlsOutOfTheApp()
        {
            using var phone = Start();
            // Both Landing links only send their URLs, and the app stays on Landing.
            var terms = phone.Send("tap viewTermsOfUseButton");
            Assert.Contains(Sent(TERMS_OF_USE_URL), terms);
            Assert.Contains(Landing, terms);
            Assert.Contains(Sent(ONLINE_SERVICES_URL), phone.Send("tap info_online_services"));
        }
    }
}
