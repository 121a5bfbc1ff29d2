using GARDANIA.RegoCheck.Common;
using Xunit;

namespace GARDANIA.RegoCheck.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// One row for each branch of ShowRenewNowButton: expiry and inspection dates in days from now
        /// (null inspection: a standard registration).
        /// </summary>
        [Theory]
        [InlineData(30, null, true)]      // due within five weeks
        [InlineData(40, null, false)]     // five weeks or more away
        [InlineData(-60, null, true)]     // expired under three months ago
        [InlineData(-130, null, false)]   // expired over three months ago
        [InlineData(-400, null, false)]   // expired over a year ago
        [InlineData(30, 10, true)]        // registration outlasts the inspection, due within five weeks
        [InlineData(30, 30, false)]       // both fall on the same date within five weeks
        [InlineData(30, 90, true)]        // inspection later, registration due within five weeks
        [InlineData(60, 90, false)]       // inspection later, registration not yet due
        [InlineData(-30, -10, false)]     // grace period once the inspection has passed
        [InlineData(-30, 20, true)]       // expired, inspection still valid
        public void RenewNowFollowsExpiryAndInspection(int expiryDays, int? inspectionDays, bool shown)
        {
            var now = DateTime.Now.Date.AddHours(12);
            var result = new SearchResult
            {
                DateOfExpiry = now.AddDays(expiryDays),
                hasCOI = inspectionDays.HasValue,
                COIEOTExpiry = inspectionDays.HasValue ? now.AddDays(inspectionDays.Value) : default,
            };
            var model = new SearchResultViewModel(result);
            Assert.Equal(shown, model.ShowRenewNowButton);
            Assert.Equal(shown, model.PaynowCommand.CanExecute());
        }

        [Theory]
        [InlineData("2023-01-31", "2023-02-28", 0, 1, 0)]   // clamped to the shorter month
        [InlineData("2023-01-31", "2023-03-31", 0, 2, 0)]
        [InlineData("2023-01-30", "2023-03-01", 0, 1, 1)]
        [InlineData("2025-03-31", "2024-02-29", 1, 1, 2)]   // either order; start day restored after a clamped year
        public void CompareDatesCountsWholeMonthsAcrossMonthEnds(string from, string to, int years, int months, int days)
        {
            var span = DateTimeSpan.CompareDates(DateTime.Parse(from), DateTime.Parse(to));
            Assert.Equal((years, months, days), (span.Years, span.Months, span.Days));
        }
    }
}
