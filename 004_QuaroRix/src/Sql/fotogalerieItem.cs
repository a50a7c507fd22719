/*
 * Represents one gallery photo and builds image URLs and a blurred background view from it. Foto
 * and FotoBl derive their URLs from the stored _Foto by appending query flags, depending on
 * IgnoreCenter and the Android version check. BlurredImage creates one blurred CachedImageFF once
 * and rehosts it in a fresh layout on each read. Ratio lets the view switch between fit and fill
 * with the same IgnoreCenter flag.
 */
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;

namespace QuaroRix.Sql
{
    public class fotogalerieItem : itemBase
    {
        private string _Bezeichnung;
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty<string>(ref _Bezeichnung, value); } }
        private string _AltBez;
        public string AltBez { get { return _AltBez; } set { SetProperty<string>(ref _AltBez, value); } }
        private string _Foto;

        public string Foto {
            get
            {
                // The suffix begins with "&", so it extends a query string already in the URL. For
                // example, "p?id=7" with IgnoreCenter true reads as "p?id=7&ignorecenter=true". A
                // null or empty value is returned unchanged.
                if (!string.IsNullOrEmpty(_Foto))
                    return ((IgnoreCenter) ? _Foto + "&ignorecenter=true" : _Foto);
                return _Foto;
            }
            set { SetProperty<string>(ref _Foto, value); }
        }


        private string _Thumbnail;
        public string Thumbnail { get { return _Thumbnail; } set { SetProperty<string>(ref _Thumbnail, value); } }
        private string _Datum;
        public string Datum { get { return _Datum; } set { SetProperty<string>(ref _Datum, value); } }
        private string _GalleryBez;
        public string GalleryBez { get { return _GalleryBez; } set { SetProperty<string>(ref _GalleryBez, value); } }
        private string _GalleryText;
        public string GalleryText { get { return _GalleryText; } set { SetProperty<string>(ref _GalleryText, value); } }
        public bool IgnoreCenter { get; set; }

        public string FotoBl
        {
            get
            {
                // Only when Tools.IsAndroidLowerAp30 is true does the URL gain "&bl=true";
                // otherwise the raw _Foto comes back without even the ignorecenter suffix.
                if (Tools.IsAndroidLowerAp30())
                {
                    if (!string.IsNullOrEmpty(_Foto))
                        return ((IgnoreCenter) ? _Foto + "&ignorecenter=true" : _Foto) + "&bl=true";
                    // When _Foto is null or empty, the concatenation yields just "&bl=true".
                    return _Foto  + "&bl=true";
                }
                return _Foto;
            }
        }

        private BelraZo.CachedImageFF _blurredImage;

        public VerticalStackLayout BlurredImage
        {
            get
            {
                if (_blurredImage == null)
                {
                    // The URL is read from FotoBl only at this first creation, so later changes to
                    // Foto or IgnoreCenter do not reach the cached blurred image.
                    _blurredImage = new BelraZo.CachedImageFF(false, true) { UrlSource = FotoBl , Aspect = Microsoft.Maui.Aspect.AspectFill };
                    _blurredImage.Behaviors.Add(new BlurredBehavior { Radius = 50 });
                    Microsoft.Maui.Controls.AutomationProperties.SetIsInAccessibleTree(_blurredImage, false);
                }
                // A view can have only one parent, so the cached image is detached by clearing its
                // previous layout before being put into a new one. The cast holds as long as this
                // getter is the only place that parents the image.
                if (_blurredImage.Parent != null)
                {
                    ((VerticalStackLayout)_blurredImage.Parent).Children.Clear();
                }

                return new VerticalStackLayout() { Children = { _blurredImage } };

            }
        }


        public Aspect Ratio
        {
            get
            {
                // Pairs with the Foto suffix: with IgnoreCenter set, the whole image is fitted
                // instead of cropped to fill.
                return (IgnoreCenter) ? Aspect.AspectFit :  Aspect.AspectFill;
            }
        }


        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return Datum;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return Thumbnail;
        }
        
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Returns false for any source other than jsonFotogalerieListItem; IgnoreCenter is not
            // set here and keeps its current value.
            if (source is jsonFotogalerieListItem)
            {
                jsonFotogalerieListItem jsonSource = source as jsonFotogalerieListItem;
                this.Bezeichnung = jsonSource.bez;
                this.AltBez = jsonSource.altbez;
                this.Foto = jsonSource.foto;
                this.Datum = jsonSource.datum;
                this.Thumbnail = jsonSource.thumbnail;
                this.GalleryBez = jsonSource.gallerybez;
                this.GalleryText = jsonSource.gallerytext;

                if (jsonIsList)
                    this.Thumbnail = jsonSource.thumbnail;
                else
                    this.Thumbnail = jsonSource.thumbnail;
                return true;
            }
            else return false;
        }

 
    }
}
