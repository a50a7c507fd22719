/*
 * Builds the visual tree for one item of a capacity carousel on the dashboard as a three-row grid.
 * The rows hold a header with the location and the free places, a status line with the open state
 * and an info icon, and the utilisation as text and a progress bar. Most values are bound to
 * properties of the item. The info icon's command is taken instead from the element named "This",
 * found by searching name scopes outward from the template.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace QuaroRix.Views.Xaml.Talberex
{
	public partial class TalberexDashboardView : ViewContainer
	{
		private sealed partial class CapacityItemTemplate
		{
			internal TalberexDashboardView root;
			/// <summary>The elements around the carousel, innermost first, up to the view.</summary>
			internal object[] parentValues;

			/// <summary>
			/// Creates a new, unshared tree on every call and returns its root grid. Nothing is
			/// cached.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var root = new Grid { RowSpacing = 3d, ColumnSpacing = 6d };
				// The template gets its own name scope so that it is searched first by the "This"
				// lookup below before any of the parent scopes.
				var rootScope = new NameScope();
				NameScope.SetNameScope(root, rootScope);
				root.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
				root.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
				root.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

				var headerGrid = new Grid { ColumnSpacing = 6d };
				Grid.SetRow(headerGrid, 0);
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));

				var locationLabel = new TextLabel();
				Grid.SetColumn(locationLabel, 0);
				locationLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				locationLabel.SetBinding(Label.TextProperty, new Binding("Capacity.Location"));
				headerGrid.Children.Add(locationLabel);

				var freeLabel = new TextLabel();
				Grid.SetColumn(freeLabel, 1);
				freeLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				// With Free = 5 the label reads "(5 Plätze frei)".
				freeLabel.SetBinding(Label.TextProperty, new Binding("Free", stringFormat: "({0} Plätze frei)"));
				headerGrid.Children.Add(freeLabel);

				root.Children.Add(headerGrid);

				var statusLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 6d };
				Grid.SetRow(statusLayout, 1);

				var currentLabel = new TextLabel();
				currentLabel.SetValue(Label.TextProperty, "Derzeit: ");
				currentLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				currentLabel.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
				statusLayout.Children.Add(currentLabel);

				var openLabel = new TextLabel();
				openLabel.SetBinding(Label.TextProperty, new Binding("OpenText"));
				openLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				openLabel.SetBinding(Label.TextColorProperty, new Binding("OpenColor"));
				statusLayout.Children.Add(openLabel);

				var infoIcon = new FontAwesomeIconTextLabel();
				infoIcon.SetDynamicResource(Label.TextColorProperty, "ColorBlack");
				infoIcon.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				infoIcon.SetDynamicResource(VisualElement.BackgroundColorProperty, "ColorWhite");
				infoIcon.SetValue(Label.TextProperty, FontAwesome.FAInfoCircle);
				infoIcon.CustomFont = TextLabel.FontStyle.FontAwesomeSolid;

				object dashboardView = null;
				// Scopes are tried in order: the template's own, then each parent element's.
				// Parents without a scope give null, which the null-conditional call skips. The
				// first match ends the search, and if nothing matches, dashboardView stays null.
				foreach (INameScope scope in new INameScope[] { rootScope }.Concat(parentValues.OfType<Element>().Select(NameScope.GetNameScope)))
				{
					dashboardView = scope?.FindByName("This");
					if (dashboardView != null)
					{
						break;
					}
				}

				var infoTap = new TapGestureRecognizer();
				// The command comes from the binding context of the found dashboard element rather
				// than from the item, so every item shares one command.
				infoTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CapacityCommand", source: dashboardView));
				// The path "." passes the whole item as the command parameter, so the handler
				// knows which capacity was tapped.
				infoTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				infoIcon.GestureRecognizers.Add(infoTap);
				statusLayout.Children.Add(infoIcon);

				root.Children.Add(statusLayout);

				var capacityGrid = new Grid { RowSpacing = 12d, ColumnSpacing = 6d };
				Grid.SetRow(capacityGrid, 2);
				capacityGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
				capacityGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

				var capacityLabel = new TextLabel();
				Grid.SetRow(capacityLabel, 0);
				capacityLabel.SetValue(TextLabel.TorreviaFontSizeProperty, 20d);
				capacityLabel.SetBinding(Label.TextProperty, new Binding("CapacityText", stringFormat: "Auslastung: {0}"));
				capacityGrid.Children.Add(capacityLabel);

				var capacityBar = new ProgressBar();
				Grid.SetRow(capacityBar, 1);
				// ProgressBar reads Progress on a 0 to 1 scale, so a CapacityValue of 0.75 draws a
				// bar three quarters full.
				capacityBar.SetBinding(ProgressBar.ProgressProperty, new Binding("CapacityValue"));
				capacityBar.SetBinding(ProgressBar.ProgressColorProperty, new Binding("CapacityColor"));
				capacityGrid.Children.Add(capacityBar);

				root.Children.Add(capacityGrid);

				return root;
			}
		}
	}
}
