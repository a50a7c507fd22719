/*
 * Shows a busy overlay made of an activity indicator, a wait label and a full-size intro image
 * stacked in an AbsoluteLayout. setLoading records a requested show or hide under a static lock,
 * then starts a task that posts the visual change to the main thread. A later opposite request
 * nulls the pending event field, so a task that has not yet run skips its update. setIntro instead
 * shows the white intro screen at once, with the image and the spinner. IsLoading holds the most
 * recent request from either method.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using App = QuaroRix.App;


namespace QuaroRix.Views
{
    public class busyIndicatorView : ContentView
    {
        private ActivityIndicator activityIndicator;
        private TextLabel lblText;
        private TaggedImage imgIntro;

        private DateTime dtVisibleSince;
        /// <summary>
        /// Each field is non-null while a show (Start) or a hide (End) is pending. The queued task
        /// checks its own field before posting, and each request clears the opposite field.
        /// </summary>
        private System.Threading.AutoResetEvent? areWaitDelayStart;
        private System.Threading.AutoResetEvent? areWaitDelayEnd;
        /// <summary>
        /// This lock is static, so the bookkeeping in setLoading is serialized across every
        /// instance rather than per view.
        /// </summary>
        private static object lockHelper = new object();

        public bool IsLoading { get; private set; } = false;

        public void setLoading(bool isLoading)
        {
            // Applies the requested state on the main thread. When showing, it sizes the spinner
            // to 48 times reduzeFaktor and places it proportionally. It is centred at 0.5 by
            // default. If the app container is shifted, it sits at half the scaled container plus
            // the shift, plus a third of the spinner once the spinner has been measured. Example:
            // current width 1000, scaled width 800, MainTranslationX 100 and reduzeFaktor 1 give x
            // = 0.4 + 0.1 + 16/1000 = 0.516.
            var setLoader = new Func<bool, bool>((visible) =>
            {
                if (visible)
                {
                    activityIndicator.TranslationY = 0;
                    this.TranslationX = 0;

                    activityIndicator.Color = ThemeColor.Instance.ColorBlack;
                    lblText.TextColor = ThemeColor.Instance.White;

                    dtVisibleSince = DateTime.Now;

                    double x = 0.5;
                    double y = 0.5;

                    activityIndicator.WidthRequest = activityIndicator.HeightRequest = 48 * LayoutDimensions.Instance.reduzeFaktor;

                    if (LayoutDimensions.Instance.MainTranslationX > 0)
                    {
                        x = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 2 / LayoutDimensions.Instance.appContainerWidthCurrent;
                        double faktor = LayoutDimensions.Instance.MainTranslationX / LayoutDimensions.Instance.appContainerWidthCurrent;
                        double correct = 0;

                        if (activityIndicator.Width > 0)
                        {
                            correct = activityIndicator.WidthRequest / 3 / LayoutDimensions.Instance.appContainerWidthCurrent;
                        }

                        x += (faktor + correct);
                    }

                    if (LayoutDimensions.Instance.MainTranslationY > 0)
                    {
                        y = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2 / LayoutDimensions.Instance.appContainerHeightCurrent;
                        double faktor = LayoutDimensions.Instance.MainTranslationY / LayoutDimensions.Instance.appContainerHeightCurrent;
                        double correct = 0;

                        if (activityIndicator.Height > 0)
                        {
                            correct = activityIndicator.HeightRequest / 3 / LayoutDimensions.Instance.appContainerHeightCurrent;
                        }

                        y += (faktor + correct);
                    }

                    AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rect(x, y, -1, -1));
                    AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
                }

                this.BackgroundColor = Colors.Transparent;

                this.IsVisible = visible;

                // A hidden overlay is also moved left by appContainerOutOfBounds, and showing it
                // resets TranslationX to 0.
                if (!visible)
                {
                    this.TranslationX = -LayoutDimensions.Instance.appContainerOutOfBounds;
                }

                activityIndicator.IsVisible = visible;
                activityIndicator.IsRunning = visible;

                // Leaves the spinner as the only visible child, hiding the label and any intro
                // image left by setIntro.
                if (Content != null)
                {
                    foreach (var child in ((AbsoluteLayout)Content).Children)
                    {
                        ((View)child).IsVisible = child == activityIndicator;
                    }
                }

                return false;
            });

            lock (lockHelper)
            {
                if (isLoading == true)
                {
                    if (areWaitDelayEnd != null)
                        areWaitDelayEnd.Set();

                    areWaitDelayEnd = null;

                    // While a show is already pending, further true calls start no new task.
                    if (areWaitDelayStart == null)
                    {
                        areWaitDelayStart = new System.Threading.AutoResetEvent(false);

                        // Nothing here waits on the event. The null check is what lets a later
                        // setLoading(false) suppress this show, provided it clears the field
                        // before the task runs.
                        Task.Factory.StartNew(() =>
                        {
                            if (areWaitDelayStart != null)
                                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    setLoader.Invoke(isLoading);
                                });
                        });
                    }
                }
                else
                {
                    if (areWaitDelayStart != null)
                        areWaitDelayStart.Set();

                    areWaitDelayStart = null;

                    if (areWaitDelayEnd == null)
                    {
                        areWaitDelayEnd = new System.Threading.AutoResetEvent(false);

                        Task.Factory.StartNew(() =>
                        {
                            if (areWaitDelayEnd != null)
                                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    setLoader.Invoke(isLoading);
                                    imgIntro.Source = null;
                                    GC.Collect();
                                });
                        });
                    }
                }
            }

            // IsLoading is set right away, before the queued UI change has taken place.
            IsLoading = isLoading;
        }

        /// <summary>
        /// Changes the view directly on the calling thread, so it must be called from the UI
        /// thread. It cancels a pending hide but leaves a pending show in place, and it does not
        /// reposition the spinner.
        /// </summary>
        public void setIntro()
        {
            imgIntro.Source = ImageSource.FromFile("intro.png");

            if (areWaitDelayEnd != null)
                areWaitDelayEnd.Set();

            areWaitDelayEnd = null;

            dtVisibleSince = DateTime.Now;
            IsLoading = true;

            this.IsVisible = true;
            lblText.TextColor = Colors.Black;
            activityIndicator.Color = Colors.Black;
            activityIndicator.IsVisible = true;
            activityIndicator.IsRunning = true;
            this.BackgroundColor = Colors.White;

            if (App.IsAnimationEnabled.Invoke())
            {
                this.FadeTo(1);
            }
            else
            {
                this.Opacity = 1;
            }

            if (Content != null)
            {
                foreach (var child in ((AbsoluteLayout)Content).Children)
                {
                    ((View)child).IsVisible = (child == activityIndicator || child == imgIntro);
                }
            }
        }

        /// <summary>
        /// Creates the three children hidden and removed from the accessibility tree. The spinner
        /// is added last so it draws above the full-size intro image. The -1 sizes let each child
        /// size itself at its proportional position, with the label placed 75% of the way down.
        /// </summary>
        public busyIndicatorView()
            : base()
        {
            activityIndicator = new ActivityIndicator
            {
                IsVisible = false,
                IsRunning = false,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rect(.5, .5, -1, -1));
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);

            lblText = new TextLabel
            {
                IsVisible = false,
                CustomFont = TextLabel.FontStyle.PoppinsRegular
            };
            lblText.Text = AppResourceTexts.lblWait;
            UpdateTextLabel();

            AbsoluteLayout.SetLayoutBounds(lblText, new Rect(.5, .75, -1, -1));
            AbsoluteLayout.SetLayoutFlags(lblText, AbsoluteLayoutFlags.PositionProportional);

            imgIntro = new TaggedImage
            {
                IsVisible = false,
                Aspect = Aspect.AspectFit,
                BackgroundColor = Colors.White,
                AltText = AppResourceTexts.sprloading
            };

            AbsoluteLayout.SetLayoutBounds(imgIntro, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(imgIntro, AbsoluteLayoutFlags.All);

            AutomationProperties.SetIsInAccessibleTree(lblText, false);
            AutomationProperties.SetIsInAccessibleTree(imgIntro, false);
            AutomationProperties.SetIsInAccessibleTree(activityIndicator, false);

            this.Content = new AbsoluteLayout
            {
                Children = {
                    lblText,
                    imgIntro,
                    activityIndicator
                }
            };

            AutomationProperties.SetIsInAccessibleTree(this.Content, false);
        }

        /// <summary>
        /// Reassigns the label from AppResourceTexts.lblWait, so a caller can refresh it after that
        /// value changes.
        /// </summary>
        public void UpdateTextLabel()
        {
            lblText.Text = AppResourceTexts.lblWait;
        }
    }
}
