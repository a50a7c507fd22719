/*
 * Sets up a transactions detail view that loads nothing itself. Typing in the search box drives
 * the bound view model's search. On iOS, an image that gains a height asks an enclosing stack
 * layout to resize.
 */
using System.ComponentModel;
using Gem2Go.Contracts.Models.Api.AccessControl.Transactions;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.ViewModels.Detail;

namespace QuaroRix.Views.Xaml.Talberex.Detail;

public partial class TalberexTransactionsDetailView : MasterDetailView
{


    public TalberexTransactionsDetailView() : base(false, null, true, false)
    {
        InitializeComponent();

        var searchBar = new BelraZo.TorreviaSearch("Buchungsnummer ...", null, null, false, false)
        {
            Margin = new Thickness(5, 0)
        };

        // Searches on every keystroke; throws if BindingContext isn't a
        // TalberexTransactionsViewModel.
        searchBar.TextChanged += (s, e) =>
            ((TalberexTransactionsViewModel)BindingContext).PerformSearchCommandAction(e.NewTextValue);

        slSearch.Children.Add(searchBar);
    }


    /// <summary>
    /// Only logs; the connection and loading data are ignored.
    /// </summary>
    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        Logger.Log("TalberexTransactionsDetailView.loadDetailData invoked ...");
    }

    public void Image_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Height")
        {
            var img = (Image)sender!;
            // Zero heights are skipped, so the layout is only resized once the image has been
            // measured.
            if (DeviceInfo.Platform == DevicePlatform.iOS && img.Height > 0)
            {
                // The exact type check skips subclasses, and only the great-grandparent is
                // resized.
                if (img.Parent?.Parent?.Parent is VerticalStackLayout && img.Parent.Parent.Parent.GetType() == typeof(VerticalStackLayout))
                    ((VerticalStackLayout)img.Parent.Parent.Parent).PlatformSizeChanged();
            }
        }
    }
}
