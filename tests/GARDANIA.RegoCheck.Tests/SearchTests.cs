/*
 * Checks plate and VIN search end to end on the phone and through DataClient.Search alone, against
 * registry records served from the data folder. Typed identifiers come back uppercased with spaces
 * removed. Which result fields appear depends on the record: heavy vehicles, cars, vessels,
 * learner-approved motorcycles and unregistered vehicles each show a different set. The phone
 * tests also cover field clearing, keyboard search, empty input, lost network, no-result messages
 * and saved-search suggestions. The certificate test swaps the static App.Certificate and puts it
 * back in a finally block.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARDANIA.RegoCheck.Common;
using Xunit;

namespace GARDANIA.RegoCheck.Tests
{
    /// <summary>
    /// Searching by plate or VIN on the device against the stand-in registry, and DataClient.Search itself.
    /// </summary>
    public class SearchTests
    {
        [Fact]
        public void PlateAndVinSearchesShowTheResultsFieldsAndSearchAgainEmptiesTheFields()
        {
            using var phone = Phones.Ready();
            // Lowercase with a space, yet the result reads HV456, so input is normalised before
            // the search. The "Searching" hud line appears on the way.
            phone.Send("type edtPlateSearch hv 456");
            var heavy = phone.Send("tap searchButton");
            Assert.Contains("hud: Searching", heavy);
            // A heavy vehicle's result includes tare, NRTC, GVM and GCM masses and an inspection
            // expiry, with masses suffixed " kgs" on screen.
            foreach (var field in new[] { "[plateNumberEntry] EditText \"HV456\"", "Text \"VIN\"", "[vinNumberEntry] EditText \"6FPAAAJGSW1234567\"",
                "[descriptionEntry] EditText \"2021 KENWORTH T610 PRIME MOVER\"", "[purposeOfUseEntry] EditText \"BUSINESS\"", "[regoStatusBoolEntry] EditText \"REGISTERED\"",
                "[expiryEntry] EditText \"01/09/2030\"", "[coiExpiryEntry] EditText \"01/09/2030\"", "[tareEntry] EditText \"9800 kgs\"", "[nrtcEntry] EditText \"9R\"",
                "[gvmEntry] EditText \"23500 kgs\"", "[gcmEntry] EditText \"70000 kgs\"" })
                Assert.Contains(field, heavy);
            // Neither the LAM field nor the ATM field appears for this record.
            Assert.DoesNotContain("lamEntry", heavy);
            Assert.DoesNotContain("atmEntry", heavy);

            // Cancel returns to Search with both inputs emptied.
            var search = phone.Send("tap searchResultCancelButton");
            Assert.Contains("[edtPlateSearch] AutoComplete \"\"", search);
            Assert.Contains("[edtVinSearch] AutoComplete \"\"", search);

            phone.Send("type edtVinSearch jtfbt3cd10w123456");
            var car = phone.Send("tap searchButton");
            Assert.Contains("[plateNumberEntry] EditText \"123ABC\"", car);
            // A car found by VIN shows no tare and no inspection expiry.
            Assert.DoesNotContain("tareEntry", car);
            Assert.DoesNotContain("coiExpiryEntry", car);

            phone.Send("back");
            phone.Send("type edtVinSearch auqtx42019f919");
            var vessel = phone.Send("tap searchButton");
            // For this vessel the identifier label reads HIN, directly above the number.
            Assert.Contains("Text \"HIN\"\n  [vinNumberEntry] EditText \"AUQTX42019F919\"", vessel);

            phone.Send("back");
            phone.Send("type edtPlateSearch lam12");
            Assert.Contains("[lamEntry] EditText \"Yes\"", phone.Send("tap searchButton"));

            phone.Send("back");
            phone.Send("type edtPlateSearch nr999");
            var notRegistered = phone.Send("tap searchButton");
            // An unregistered record shows its status but no expiry field.
            Assert.Contains("[regoStatusBoolEntry] EditText \"NOT REGISTERED\"", notRegistered);
            Assert.DoesNotContain("expiryEntry", notRegistered);
        }

        [Fact]
        public void TypingInOneFieldEmptiesTheOtherAndTheKeyboardSearches()
        {
            using var phone = Phones.Ready();
            phone.Send("type edtPlateSearch 123abc");
            // Typing into the VIN field empties the plate field, and the reverse holds below. The
            // keyboard's search key runs the search just as the button does.
            var screen = phone.Send("type edtVinSearch sn0098765");
            Assert.Contains("[edtPlateSearch] AutoComplete \"\"", screen);
            Assert.Contains("[plateNumberEntry] EditText \"MAR222\"", phone.Send("key edtVinSearch search"));

            phone.Send("tap searchResultCancelButton");
            phone.Send("type edtVinSearch sn0098765");
            screen = phone.Send("type edtPlateSearch tr789");
            Assert.Contains("[edtVinSearch] AutoComplete \"\"", screen);
            Assert.Contains("[plateNumberEntry] EditText \"TR789\"", phone.Send("key edtPlateSearch search"));
        }

        [Fact]
        public void EmptyFieldsAskForAnIdentifierAndNoNetworkSendsNothing()
        {
            using var phone = Phones.Ready();
            // With both fields empty, the search button only shows a prompt for an identifier.
            Assert.Contains("Please enter a Registration Number or VIN", phone.Send("tap searchButton"));

            phone.Send("type edtPlateSearch 123abc");
            phone.Send("network off");
            // With the network off, only a toast shows: no searching hud and no result screen.
            var screen = phone.Send("tap searchButton");
            Assert.Contains("toast: No internet connection", screen);
            Assert.DoesNotContain("Searching", screen);
            Assert.DoesNotContain("Search Result", screen);
        }

        [Fact]
        public void UnknownPlateAndVinShowTheirNoResultsMessages()
        {
            using var phone = Phones.Ready();
            phone.Send("type edtPlateSearch zz 999");
            var plate = phone.Send("tap searchButton");
            // The trailing newline proves the plate message has no suffix. The app stays on the
            // Search section.
            Assert.Contains("error: No results found\n", plate);
            Assert.Contains("[toolbar] Toolbar \"Search\"", plate);

            phone.Send("type edtVinSearch 1hgcm82633a004352");
            // A VIN miss adds advice to use the registration number for vessels.
            Assert.Contains("error: No results found - Please use registration number if searching for a vessel", phone.Send("tap searchButton"));
        }

        [Fact]
        public void SavedSearchesAreOfferedNewestFirstAndCanBeSearchedOrOpenTheHistory()
        {
            using var phone = Phones.Ready();
            // Each search saves a term, so MAR222 is the newest of the two.
            foreach (var plate in new[] { "mar111", "mar222" })
            {
                phone.Send("type edtPlateSearch " + plate);
                phone.Send("tap searchButton");
                phone.Send("tap searchResultCancelButton");
            }

            var offered = phone.Send("type edtPlateSearch ma");
            // Rows pair plate with description, newest first, and the history row comes last.
            Assert.Contains("1. Text \"MAR222  2015 STACER 399 PROLINE\"\n        2. Text \"MAR111  2019 QUINTREX 420 RENEGADE\"\n        3. Text \"VIEW SEARCH HISTORY", offered);
            // Picking row 2 runs a search for MAR111, which makes it the newest saved term. That
            // is why the history list below puts its description first.
            Assert.Contains("[plateNumberEntry] EditText \"MAR111\"", phone.Send("pick edtPlateSearch 2"));

            phone.Send("tap searchResultCancelButton");
            phone.Send("type edtVinSearch sn");
            // Among the VIN suggestions for "sn", row 2 is the history row, and it opens the
            // Search History section.
            var history = phone.Send("pick edtVinSearch 2");
            Assert.Contains("[toolbar] Toolbar \"Search History\"", history);
            Assert.Contains("1. Text \"2019 QUINTREX 420 RENEGADE\"", history);
            Assert.Contains("2. Text \"2015 STACER 399 PROLINE\"", history);
        }

        [Theory]
        [InlineData(-2, -1)]
        [InlineData(1, 2)]
        public async Task CertificateOutsideItsValidityAsksForAnUpdate(int fromYears, int toYears)
        {
            // App.Certificate is static and used by other tests, so it is saved here and restored
            // in finally.
            var before = App.Certificate;
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=RegoCheck", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            // The certificate is self-signed and valid either wholly in the past (from -2 to -1
            // years) or wholly in the future (from 1 to 2 years). Both make Search fail with the
            // update message.
            App.Certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddYears(fromYears), DateTimeOffset.Now.AddYears(toYears));
            try
            {
                var result = await new DataClient().Search(new SearchViewModel { Plate = "123ABC" });
                Assert.False(result.Success);
                Assert.Equal("Unable to check your registration details. Please update the application.", result.ErrorMessage);
            }
            finally
            {
                App.Certificate = before;
            }
        }

        [Fact]
        public async Task SearchReadsTheServicesReplyForPlateAndVin()
        {
            // Called without a phone. The plate is normalised the same way, and masses come back
            // as bare numbers; the screen adds " kgs".
            var heavy = await new DataClient().Search(new SearchViewModel { Plate = "hv 456" });
            Assert.True(heavy.Success);
            Assert.Equal(("HV456", "6FPAAAJGSW1234567", "BUSINESS", "REGISTERED", "01/09/2030", "23500", "70000", "01/09/2030"),
                (heavy.PlateNumber, heavy.VIN, heavy.PurposeOfUse, heavy.Status, heavy.Expiry, heavy.GVM, heavy.GCM, heavy.COIExpiry));

            var vessel = await new DataClient().Search(new SearchViewModel { VIN = "sn0098765" });
            // A vessel found by VIN gets the SIN label here, while the phone test's vessel got
            // HIN, so the label follows the record.
            Assert.Equal(("MAR222", "SIN", "SN0098765", "2015 STACER 399 PROLINE"), (vessel.PlateNumber, vessel.VINSINHINLabel, vessel.VIN, vessel.Description));
        }
    }
}
