using System.Collections.Generic;
using System.Linq;

namespace GARDANIA.RegoCheck.Common
{
    /// <summary>
    /// The saved favourites, newest first, shown and searched the same way as the history. Rows
    /// wrap a SearchTerm made from each Favourite, so they carry no stored search and no last
    /// searched date.
    /// </summary>
    public class FavouriteListViewModel : SearchHistoryListViewModel
    {
        SqlRepository<Favourite> _favourites = new SqlRepository<Favourite>();

        protected override List<SearchViewModel> LoadItems()
        {
            return _favourites.AllSync()
                .OrderByDescending(fav => fav.FavouritedDate)
                .Select(fav => new SearchViewModel(new SearchTerm
                {
                    Plate = fav.PlateNumber,
                    VIN = fav.VIN,
                    VINSINHINLabel = fav.VINSINHINLabel,
                    SearchedItemDescription = fav.Description,
                    Description = fav.Description,
                    ItemGuid = fav.ItemGuid,
                    SearchedDate = fav.FavouritedDate,
                    UpdateDate = fav.UpdateDate
                }) { ParentList = this })
                .ToList();
        }

        /// <summary>
        /// The row's Id is the favourite's ItemGuid.
        /// </summary>
        public override void DeleteSearchHistoryItem(SearchViewModel item)
        {
            foreach (var fav in _favourites.Find(f => f.ItemGuid == item.Id))
            {
                _favourites.Delete(fav);
            }
        }

        public override void ClearSearchHistory()
        {
            _favourites.DeleteAll();
        }

        /// <summary>
        /// The result screen can remove a favourite, so the rows are read again whenever the list
        /// shows.
        /// </summary>
        public override void IsVisible(bool isVisible)
        {
            if (isVisible)
            {
                Reload();
            }
        }
    }
}
