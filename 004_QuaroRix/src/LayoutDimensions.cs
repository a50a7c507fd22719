/*
 * Keeps the app's layout sizes in one shared, bindable object, so views can bind to sizes that
 * follow a scale factor, the orientation and kiosk mode. The raw width and height are stored once.
 * Getters multiply them by reduzeFaktor, or fall back from a "current" or orientation value to the
 * raw one when that value is not positive. Most derived values are computed getters with no
 * backing field, so each input's setter raises change notifications for every dependent property
 * by hand. A new derived property must be added to the notification lists of all the inputs it
 * reads. GetBinding hands out MAUI bindings whose source is always the singleton.
 */
using QuaroRix.Data;

namespace QuaroRix
{
    public class LayoutDimensions : BindableBase
    {
        /// <summary>
        /// This is the only instance, because the constructor is private; every binding from
        /// GetBinding points here.
        /// </summary>
        public static LayoutDimensions Instance { get; } = new LayoutDimensions();

        private double _reduzeFaktor = 1;
        /// <summary>
        /// This is the scale applied to the stored sizes; the default 1 means no reduction. Every
        /// getter that multiplies by it, plus the translations and the kiosk padding, is
        /// re-announced here because none of them has a setter of its own.
        /// </summary>
        public double reduzeFaktor
        {
            get => _reduzeFaktor;
            set
            {
                SetProperty(ref _reduzeFaktor, value);
                OnPropertyChanged(nameof(appContainerWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(appSideContainerNavWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(appContainerHeightCurrentWithFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(appSideNavContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(appContainerWidth));
                OnPropertyChanged(nameof(appContainerHeight));
                OnPropertyChanged(nameof(MainTranslationX));
                OnPropertyChanged(nameof(MainTranslationY));
                OnPropertyChanged(nameof(kioskLandscapeSidePadding));
            }
        }

        private double _appContainerWidth = 1;
        public double appContainerWidth
        {
            // Get and set are asymmetric: the setter stores the raw value and the getter returns
            // it times reduzeFaktor. With a raw 1000 and a factor of 0.8, this reads 800.
            get => _appContainerWidth * reduzeFaktor;
            set
            {
                SetProperty(ref _appContainerWidth, value);
                // One assignment also resets the current width and the unscaled copy to the same
                // raw value, replacing any earlier appContainerWidthCurrent.
                SetProperty(ref _appContainerWidthCurrent, value, nameof(appContainerWidthCurrent));
                SetProperty(ref _appContainerWidthWithoutFaktor, value, nameof(appContainerWidthWithoutFaktor));
                OnPropertyChanged(nameof(appContainerWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(MainTranslationX));
                OnPropertyChanged(nameof(appContainerOutOfBounds));
                OnPropertyChanged(nameof(appContainerWidthFromOrientation));
                OnPropertyChanged(nameof(kioskLandscapeSidePadding));
                OnPropertyChanged(nameof(kioskLandscapeSidePaddingWithoutFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(appSideNavContainerWidthCurrentWithKioskSidePadding));
            }
        }

        private double _appContainerWidthWithoutFaktor = 1;
        public double appContainerWidthWithoutFaktor
        {
            get => _appContainerWidthWithoutFaktor;
            set
            {
                SetProperty(ref _appContainerWidthWithoutFaktor, value);
            }
        }


        private double _appContainerWidthCurrent;

        public double appContainerWidthCurrent
        {
            // A value of 0 (the default) or below means no current width was set, so the raw,
            // unscaled width is used instead.
            get => _appContainerWidthCurrent > 0 ? _appContainerWidthCurrent :_appContainerWidth;
            set
            {
                SetProperty(ref _appContainerWidthCurrent, value);
                OnPropertyChanged(nameof(appContainerWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithFaktor));
                OnPropertyChanged(nameof(appSideContainerNavWidthCurrentWithFaktor));
            }
        }

        private double _appSideContainerWidthCurrent;
        public double appSideContainerWidthCurrent
        {
            get => _appSideContainerWidthCurrent;
            set
            {
                SetProperty(ref _appSideContainerWidthCurrent, value);
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithKioskSidePadding));
            }
        }
        private double _appSideContainerNavWidthCurrent;
        public double appSideContainerNavWidthCurrent
        {
            get => _appSideContainerNavWidthCurrent;
            set
            {
                SetProperty(ref _appSideContainerNavWidthCurrent, value);
                OnPropertyChanged(nameof(appSideNavContainerWidthCurrentWithKioskSidePadding));

            }
        }

        /// <summary>
        /// This repeats the fallback from appContainerWidthCurrent on the fields and then scales
        /// it; for example, current 0 with raw 1000 at factor 0.5 gives 500.
        /// </summary>
        public double appContainerWidthCurrentWithFaktor => (_appContainerWidthCurrent > 0 ? _appContainerWidthCurrent : _appContainerWidth) * reduzeFaktor;
        public double appSideContainerWidthCurrentWithFaktor => _appSideContainerWidthCurrent * reduzeFaktor;
        public double appSideContainerNavWidthCurrentWithFaktor => _appSideContainerNavWidthCurrent * reduzeFaktor;

        private double _appContainerWidthFromOrientation;
        public double appContainerWidthFromOrientation
        {
            // This falls back to the current-width field itself, not to the
            // appContainerWidthCurrent property. So with neither value set it yields 0 rather than
            // the raw width.
            get => _appContainerWidthFromOrientation > 0 ? _appContainerWidthFromOrientation : _appContainerWidthCurrent;
            set
            {
                SetProperty(ref _appContainerWidthFromOrientation, value);
                OnPropertyChanged(nameof(kioskLandscapeSidePadding));
                OnPropertyChanged(nameof(kioskLandscapeSidePaddingWithoutFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(appSideNavContainerWidthCurrentWithKioskSidePadding));
            }
        }

        private double _appContainerHeight = 1;
        public double appContainerHeight
        {
            get => _appContainerHeight * reduzeFaktor;
            set
            {
                SetProperty(ref _appContainerHeight, value);
                // As with width, setting the height also overwrites the current and unscaled
                // heights with the same raw value.
                SetProperty(ref _appContainerHeightCurrent, value, nameof(appContainerHeightCurrent));
                SetProperty(ref _appContainerHeightWithoutFaktor, value, nameof(appContainerHeightWithoutFaktor));
                OnPropertyChanged(nameof(appContainerHeightCurrentWithFaktor));
                OnPropertyChanged(nameof(MainTranslationY));
                OnPropertyChanged(nameof(appContainerOutOfBounds));
            }
        }

        private double _appContainerHeightWithoutFaktor = 1;
        public double appContainerHeightWithoutFaktor
        {
            get => _appContainerHeightWithoutFaktor;
            set
            {
                SetProperty(ref _appContainerHeightWithoutFaktor, value);
            }
        }



        private double _appContainerHeightCurrent;

        public double appContainerHeightCurrent
        {
            set
            {
                SetProperty(ref _appContainerHeightCurrent, value);
                OnPropertyChanged(nameof(appContainerHeightCurrentWithFaktor));
            }
            get
            {
                // Any value of 0 or below falls back to the raw height, which mirrors
                // appContainerWidthCurrent.
                return _appContainerHeightCurrent > 0 ? _appContainerHeightCurrent :_appContainerHeight;
            }
        }

        public double appContainerHeightCurrentWithFaktor => (_appContainerHeightCurrent > 0 ? _appContainerHeightCurrent :_appContainerHeight) * reduzeFaktor;

        /// <summary>
        /// This is twice the larger current dimension; for example, 800 wide by 1200 high gives
        /// 2400.
        /// </summary>
        public double appContainerOutOfBounds => 2 * (appContainerHeightCurrent > appContainerWidthCurrent ? appContainerHeightCurrent : appContainerWidthCurrent);

        /// <summary>
        /// This is the shift that goes with shrinking by reduzeFaktor. A factor of 0.8 with a
        /// current width of 1000 gives 200, and at factor 1 it is 0.
        /// </summary>
        public double MainTranslationX => (1 - reduzeFaktor) * appContainerWidthCurrent;
        public double MainTranslationY => (1 - reduzeFaktor) * appContainerHeightCurrent;



        /// <summary>
        /// This is static and a plain field, so it belongs to no instance and raises no change
        /// notification.
        /// </summary>
        public static bool statusBarDefaultColors = true;
        private bool _isKioskLandscape;
        /// <summary>
        /// The padding is 7.5% of the orientation width, and only in kiosk landscape. A width of
        /// 1200 gives 90 at factor 1, or 45 at factor 0.5; the WithoutFaktor variant stays at 90.
        /// </summary>
        public double kioskLandscapeSidePadding => isKioskLandscape ? appContainerWidthFromOrientation * 0.075 * reduzeFaktor : 0;
        public double kioskLandscapeSidePaddingWithoutFaktor => isKioskLandscape ? appContainerWidthFromOrientation * 0.075 : 0;

        public double appSideContainerWidthCurrentWithKioskSidePadding =>
        appSideContainerWidthCurrent + kioskLandscapeSidePadding;
        /// <summary>
        /// This reads through Instance rather than this, which is the same object because only the
        /// singleton exists.
        /// </summary>
        public double appSideNavContainerWidthCurrentWithKioskSidePadding => Instance.appSideContainerNavWidthCurrent + Instance.kioskLandscapeSidePadding;
        public bool isKioskLandscape
        {
            // This reports true only when App.KioskGnr is positive. Setting it outside kiosk mode
            // stores the flag, but it still reads false.
            get => App.KioskGnr > 0 && _isKioskLandscape;
            set
            {
                SetProperty(ref _isKioskLandscape, value);
                OnPropertyChanged(nameof(kioskLandscapeSidePadding));
                OnPropertyChanged(nameof(kioskLandscapeSidePaddingWithoutFaktor));
                OnPropertyChanged(nameof(appSideContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(appSideNavContainerWidthCurrentWithKioskSidePadding));
                OnPropertyChanged(nameof(isLandscape));
            }

        }

        private bool _isLandscape;
        public bool isLandscape
        {
            // In kiosk mode the kiosk flag answers instead of _isLandscape, which is why the kiosk
            // setter also announces isLandscape. Values written here are ignored while
            // App.KioskGnr is positive.
            get => App.KioskGnr > 0 ? _isKioskLandscape : _isLandscape;
            set => SetProperty(ref _isLandscape, value);
        }

        /// <summary>
        /// These are plain fields, not properties, so assigning them raises no notification and
        /// bound views will not refresh.
        /// </summary>
        public bool loadStartView;
        public bool showShowCase;
        /// <summary>Detail images fill their frame (cropped) instead of fitting into it.</summary>
        public bool isDetailImgCover;

        private double _appDisplayDensity = 1;
        /// <summary>
        /// This setter notifies only its own name; nothing in this class derives a value from it.
        /// </summary>
        public double appDisplayDensity
        {
            get => _appDisplayDensity;
            set => SetProperty(ref _appDisplayDensity, value);
        }

        private double _fontSkaleFaktor = 1;
        /// <summary>
        /// Like appDisplayDensity, this notifies only itself; no computed property here reads it.
        /// </summary>
        public double fontSkaleFaktor
        {
            get => _fontSkaleFaktor;
            set => SetProperty(ref _fontSkaleFaktor, value);
        }

        private bool _isUserLandscape;
        public bool isUserLandscape
        {
            get => _isUserLandscape;
            set => SetProperty(ref _isUserLandscape, value);
        }


        /// <summary>
        /// The constructor is private so that outside code cannot create a second set of dimensions
        /// that bindings would miss.
        /// </summary>
        LayoutDimensions() { }


        /// <summary>
        /// Builds a binding on the given property path whose source is always Instance, whatever
        /// instance it is called on; T only constrains the call.
        /// </summary>
        public Microsoft.Maui.Controls.Binding GetBinding<T>(string item) where T : LayoutDimensions => new Microsoft.Maui.Controls.Binding(item, source: Instance);

    }
}
