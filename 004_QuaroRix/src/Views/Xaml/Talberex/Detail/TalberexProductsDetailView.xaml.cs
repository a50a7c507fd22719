/*
 * Builds a product detail page that puts a search field above its content and sends each text
 * change to the view model's search action. The detail-loading step only writes a log entry.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using QuaroRix.ViewModels.Detail;
using QuaroRix.Data;
using QuaroRix.BelraZo;

namespace QuaroRix.Views.Xaml.Talberex.Detail
{
    public partial class TalberexProductsDetailView : MasterDetailView
    {

        public TalberexProductsDetailView() : base(false, null, true)
        {
            // Must run first, because slSearch, used below, is set up by the XAML loaded here.
            InitializeComponent();

            
                        // Setup and add search bar at position 0 (top)
            var searchBar1 = new BelraZo.TorreviaSearch("Produktsuche ...");
            searchBar1.Margin = new Thickness(5, 0, 5, 0);
            // Searches on every keystroke. BindingContext must already be a
            // TalberexProductsViewModel here, or the cast throws.
            searchBar1.TextChanged += delegate(object s, TextChangedEventArgs e)
            {
               ((QuaroRix.ViewModels.Detail.TalberexProductsViewModel)BindingContext).PerformSearchCommandAction(e.NewTextValue);
            };
            // The search field goes into slSearch rather than straight into the page content.
            this.slSearch.Children.Add(searchBar1);
        }


        /// <summary>
        /// Uses neither the connection nor the data, so no detail data is loaded here.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            Logger.Log("TalberexProductsDetailView.loadDetailData invoked ...");

        }
    }

}
