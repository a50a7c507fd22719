/*
 * Holds the bindable display state shared by the Talberex view models: title texts, an icon,
 * header and footer texts, a load-more flag and a busy flag. The busy flag is paired with an
 * inverse. Each property raises change notification through SetProperty from the base class.
 */
using QuaroRix.Data;

namespace QuaroRix.ViewModels.Base
{
    public class TalberexBaseViewModel : BindableBase
    {
        string title = string.Empty;
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        string subtitle = string.Empty;
        public string Subtitle
        {
            get => subtitle;
            set => SetProperty(ref subtitle, value);
        }

        string icon = string.Empty;
        public string Icon
        {
            get => icon;
            set => SetProperty(ref icon, value);
        }

        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                // IsBusy and IsNotBusy are kept opposite by having each setter write the other.
                // Setting IsBusy to true changes isBusy, then sets IsNotBusy to false. That setter
                // sets IsBusy back to true, which is already stored, so SetProperty reports no
                // change and the cycle stops.
                if (SetProperty(ref isBusy, value))
                    IsNotBusy = !isBusy;
            }
        }

        /// <summary>
        /// This starts as true so that the pair begins consistent with isBusy, which defaults to
        /// false.
        /// </summary>
        bool isNotBusy = true;
        public bool IsNotBusy
        {
            get => isNotBusy;
            set
            {
                if (SetProperty(ref isNotBusy, value))
                    IsBusy = !isNotBusy;
            }
        }

        /// <summary>
        /// Starts as true, so loading more is allowed until a subclass turns it off.
        /// </summary>
        bool canLoadMore = true;
        public bool CanLoadMore
        {
            get => canLoadMore;
            set => SetProperty(ref canLoadMore, value);
        }

        string header = string.Empty;
        public string Header
        {
            get => header;
            set => SetProperty(ref header, value);
        }

        string footer = string.Empty;
        public string Footer
        {
            get => footer;
            set => SetProperty(ref footer, value);
        }
    }
}
