/*
 * One side-menu entry, holding its Section, the view model type it opens, and an icon reference
 * for each platform.
 */
using System;
using MvvmCross.Commands;


namespace GARDANIA.RegoCheck.Common
{
    public class MenuViewModel : BaseNavigationViewModel
    {
        HomeViewModel.Section _section;
        public HomeViewModel.Section Section
        {
            get { return _section; }
            set 
            { 
                _section = value; 
                // Id follows the enum value, e.g. Home gives 1 and Favourites gives 4, so setting
                // Section also sets the entry's Id.
                this.Id = ((int)_section);
                RaisePropertyChanged(() => Section); 
            }
        }

        public Type ViewModelType;

        #region implemented abstract members of BaseLifecyleAwareViewModel

        public override void IsVisible(bool isVisible)
        {
        }

        public override void KillMe()
        {
        }
        #endregion
        int _imageResource;
        public int ImageResource
        {
            get { return _imageResource; }
            set
            {
                _imageResource = value;
                // Raised by a name string rather than an expression, so renaming the property
                // requires updating this string.
                RaisePropertyChanged("ImageResource");
            }
        }

        public string iOSImage { get; set; }
    }
}
