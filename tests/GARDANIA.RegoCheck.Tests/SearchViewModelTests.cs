/*
 * Unit tests of SearchViewModel with no phone. Setting the plate or VIN uppercases and truncates
 * it, clears the other field and sets SearchBy. Suggestions come from the SearchTerm repository,
 * and saving a term prunes the store to twenty. AppData.Fresh gives each test an empty repository.
 */
using GARDANIA.RegoCheck.Common;
using Xunit;

namespace GARDANIA.RegoCheck.Tests
{
    public class SearchViewModelTests
    {
        [Fact]
        public void PlateAndVinClearEachOtherAndAreCutToLength()
        {
            // Ten characters in, the first eight out, uppercased; SearchBy follows the field set
            // last.
            var model = new SearchViewModel { Plate = "abcdefghij" };
            Assert.Equal("ABCDEFGH", model.Plate);
            Assert.Equal(SearchViewModel.SearchByOption.ByPlate, model.SearchBy);

            // Twenty characters cut to seventeen, and setting the VIN empties the plate.
            model.VIN = "1hgcm82633a004352xyz";
            Assert.Equal("", model.Plate);
            Assert.Equal("1HGCM82633A004352", model.VIN);
            Assert.Equal(SearchViewModel.SearchByOption.ByVIN, model.SearchBy);

            model.Plate = "x1";
            Assert.Equal("", model.VIN);
        }

        [Fact]
        public void SuggestionsMatchThePrefixNewestFirstAndEndWithTheHistoryRow()
        {
            var repository = AppData.Fresh<SearchTerm>();
            repository.Add(new SearchTerm { Plate = "ABC123", SearchedDate = DateTime.Now.AddDays(-2) }).Wait();
            repository.Add(new SearchTerm { Plate = "ABD999", SearchedDate = DateTime.Now.AddDays(-1) }).Wait();
            repository.Add(new SearchTerm { Plate = "XAB111", VIN = "VIN111", SearchedDate = DateTime.Now }).Wait();

            // "ab" matches ABC123 and ABD999 by prefix but not XAB111. The matches come newest
            // first and the history row comes last. No match gives an empty list with no history
            // row. With no input, only XAB111 and the history row come back.
            var rows = new SearchViewModel { Plate = "ab" }.SearchSuggestions.Select(row => row.Term).ToList();
            Assert.Equal(new[] { "ABD999", "ABC123", Constants.CommonLabelsAndMessages.VIEW_SEARCH_HISTORY }, rows);
            Assert.Empty(new SearchViewModel { Plate = "q" }.SearchSuggestions);
            Assert.Equal(new[] { "XAB111", Constants.CommonLabelsAndMessages.VIEW_SEARCH_HISTORY }, new SearchViewModel().SearchSuggestions.Select(row => row.Term));
        }

        [Fact]
        public void SavingASearchKeepsTheNewestTwenty()
        {
            var repository = AppData.Fresh<SearchTerm>();
            // Twenty terms dated 30 to 11 days ago, so OLD0 is the oldest. Adding NEW1 drops it
            // and the count stays at 20.
            for (var i = 0; i < 20; i++)
                repository.Add(new SearchTerm { Plate = "OLD" + i, SearchedDate = DateTime.Now.AddDays(-30 + i) }).Wait();

            new SearchViewModel().AddAndPrune(new SearchTerm { Plate = "NEW1", SearchedDate = DateTime.Now });

            var plates = repository.AllSync().Select(t => t.Plate).ToList();
            Assert.Equal(20, plates.Count);
            Assert.Contains("NEW1", plates);
            Assert.DoesNotContain("OLD0", plates);
        }
    }
}
