/*
 * Builds the impressum detail page as a single full-width web view whose HTML comes from one of
 * two resource format strings. Both are filled with the interface version, the app title and an
 * inline PNG data URI. A navigation handler on that web view intercepts link taps. Web, mail and
 * phone links go to the host through OnSwitchContent as a web action, a gem2go link containing
 * datenschutzlist opens the generic datenschutzlist view, and any other target is answered without
 * a content switch. loadDetailData does all the work and uses neither the connection nor the
 * loading data it receives.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui.Layouts;
using System.Globalization;

namespace QuaroRix.Views;

/// <summary>
/// Detail view with no list data of its own; everything it shows is assembled locally from resource
/// texts in loadDetailData.
/// </summary>
public class impressumDetailView : MasterDetailView
{
    public impressumDetailView()
        : base(false, null, true, false)
    {
        
    }

    /// <summary>
    /// Creates the web view, wires its link handler, picks and fills the HTML template, then wraps
    /// the view in a stack layout and adds it as one full-width container. The connection and data
    /// arguments are ignored, so the page looks the same for every item it is opened from.
    /// </summary>
    protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
    {
        // Link clicks are enabled so that OnNavigateTo below receives taps, and the view fills all
        // available space in both directions instead of sizing itself to its content.
        TorreviaWebView tblTxt = new TorreviaWebView(false, false, true)
        {
            AllowLinkKlick = true,
            NoWebViewResize = true,
            NoBounces = true,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        // The handler returns a bool for each navigation request. Only about:blank yields false;
        // every other URL, including unrecognised schemes and gem2go links without
        // datenschutzlist, yields true.
        tblTxt.OnNavigateTo += (s, u) =>
        {
            string va = u.ToString();
            // "http" also covers https. All three schemes are treated alike and passed on
            // unchanged as the ActionValue of a web action, leaving it to the host to open the
            // browser, mail client or dialler.
            if (va.StartsWith("http") || va.StartsWith("mailto") || va.StartsWith("tel"))
            {
                // OnSwitchContent receives this view as the sender, so the host knows which detail
                // page asked for the action.
                OnSwitchContent(this, new ActionLoadEventArgs()
                {
                    TypeOfAction = ActionType.Web,
                    ActionValue = va
                });
                // Returning here stops the later branches from running.
                return true;
            }
            else if (va.StartsWith("gem2go"))
            {
                // The substring is searched anywhere in the URL, so a gem2go link carrying
                // datenschutzlist in its path or in its query string both match.
                if (va.IndexOf("datenschutzlist") >= 0)
                {
                    // A synthetic menuItem is built as the source item so that the generic view
                    // gets the same function and the privacy title label it would get when opened
                    // from a menu tile.
                    OnSwitchContent(this, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.datenschutzlist,
                        SourceItemData = new Sql.menuItem() { KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.datenschutzlist, Text = AppResourceTexts.lblDatenschutz }
                    });
                }

                // gem2go links are answered here even when they name no known target; such links
                // have no effect.
                return true;
            }
            else if (va.StartsWith("about:blank"))
            {
                // about:blank is the one URL answered with false, distinct from every other case.
                return false;
            }

            // Fallback for any scheme not matched above, handled the same way as the consumed
            // links.
            return true;
        };


        // The kiosk template is used only when the app runs as a kiosk and a kiosk number above
        // zero is set. A kiosk run with KioskGnr of zero or below gets the normal template.
        if (App.ApplicationRunAs == App.AppRunAs.Kiosk && App.KioskGnr > 0)
        {
            // IfVersion is parsed as a number and divided by 100, then printed with en-US
            // formatting so the separator is always a dot. For example, "312" gives 3.12 → "3.12",
            // and "300" gives 3 → "3.0" because "0.0#" keeps one decimal and drops a second zero.
            // A non-numeric IfVersion makes double.Parse throw.
            tblTxt.HtmlBodyContent = string.Format(AppResourceTexts.txtImpressumKiosk,
                (double.Parse(Gem2GoHttpConnection.IfVersion) / 100).ToString("0.0#", new CultureInfo("en-US")),
                AppResourceTexts.appTitle,
                "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAEYAAABGCAYAAABxLuKEAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAyhpVFh0WE1MOmNvbS5hZG9iZS54bXAAAAAAADw/eHBhY2tldCBiZWdpbj0i77u/IiBpZD0iVzVNME1wQ2VoaUh6cmVTek5UY3prYzlkIj8+IDx4OnhtcG1ldGEgeG1sbnM6eD0iYWRvYmU6bnM6bWV0YS8iIHg6eG1wdGs9IkFkb2JlIFhNUCBDb3JlIDUuNi1jMTExIDc5LjE1ODMyNSwgMjAxNS8wOS8xMC0wMToxMDoyMCAgICAgICAgIj4gPHJkZjpSREYgeG1sbnM6cmRmPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5LzAyLzIyLXJkZi1zeW50YXgtbnMjIj4gPHJkZjpEZXNjcmlwdGlvbiByZGY6YWJvdXQ9IiIgeG1sbnM6eG1wPSJodHRwOi8vbnMuYWRvYmUuY29tL3hhcC8xLjAvIiB4bWxuczp4bXBNTT0iaHR0cDovL25zLmFkb2JlLmNvbS94YXAvMS4wL21tLyIgeG1sbnM6c3RSZWY9Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC9zVHlwZS9SZXNvdXJjZVJlZiMiIHhtcDpDcmVhdG9yVG9vbD0iQWRvYmUgUGhvdG9zaG9wIENDIDIwMTUgKE1hY2ludG9zaCkiIHhtcE1NOkluc3RhbmNlSUQ9InhtcC5paWQ6NTkzNUQ3NTdCQjZEMTFFNUFCMTRGNDIyRURDMkZFM0UiIHhtcE1NOkRvY3VtZW50SUQ9InhtcC5kaWQ6NTkzNUQ3NThCQjZEMTFFNUFCMTRGNDIyRURDMkZFM0UiPiA8eG1wTU06RGVyaXZlZEZyb20gc3RSZWY6aW5zdGFuY2VJRD0ieG1wLmlpZDo1OTM1RDc1NUJCNkQxMUU1QUIxNEY0MjJFREMyRkUzRSIgc3RSZWY6ZG9jdW1lbnRJRD0ieG1wLmRpZDo1OTM1RDc1NkJCNkQxMUU1QUIxNEY0MjJFREMyRkUzRSIvPiA8L3JkZjpEZXNjcmlwdGlvbj4gPC9yZGY6UkRGPiA8L3g6eG1wbWV0YT4gPD94cGFja2V0IGVuZD0iciI/Pgn0FlsAAAwxSURBVHjazFwNcFxVFb5vN5v/34a2pIkCTSmCQCUgVikgLbT8FQGpI0UEf2BGLONgEdCxw+gwKlhgRmekQsdBHfkpioJWQGuplDKFQiNoW6HSlv6kTZukTZNNNtlkn+fknUdu3t5z3n1vV8Yzcya77929797vnv97XxzXdZVPv69sUwaaArwQeA7wLOBmur4L+F/Aa4H/CHxUmQl/fwdwGfCosqdS4LeAV9D384C/AtwLnANOUn9/AF5n2efxwDcBTwIeAnaAG4D/c9XA5u/rDZ0QYC4Fvgf4jJAHbgNeCvyc4d7pwG+qeLQJ+Gz6/G3gHxjaPA98iWV/9wF/y3D9AADTpF9ICJ18GbGyAAXpZODVwDcY7qWBu2ICs1v73M20ORH4OIu+SoBnM/f6gxc4YC4Cvp/E2ZZQLB8Fnmu4nowJjMN81qkV+KsWfV0G/CmL54jAfBe4PuZk0J7UquJQuWW7Uy3azIuyQEFgqoCvBT6XaZ8Ffg14PRkvEy2gQXyQwFwY8swZEezQ+3qn03TgiwWxvR34J8A1wNcDP0DeJkgXAD9D3oMj9CjLgdcAp5ix7bWcRzXwfOC/Mfc/QeDEBubjwDOZtk8SKEh9wD8je/JZQ9uzySV2hQCzjoApBs2l0OCg4d78qJ0lDBa+mWn7BuNOTTTLwkYlCrBjJjoL+NPMIl0XtbOgxExlBjsUcJ0+vQz8S1I9PyBCA3eEOOrCFErnAK8yLFKyUGAayX4EKQN82HB9A/H/C6Hj+DnwVvp+LPCSOB0FV2wy026Y7EqxaaTI/U0mQ+tTM0XeBQNTK7jpTJEnkWOksFBaRGEH0pVxOwmqUoUwiWyRJ5Ai97/Q4K5TlBz+KUa/l5Ct7AD+erGAkVbXz4wxbvkY2aIsI4XD5MUyIeH+fMGV9lP+5caYVxv1X1MsYNwQcJCmAT9MutvHAIMgnonpfAES1W8BikscNAk3A3carrtC8BpLYvREa1RTOW5F0jFXOmjXbMa0B3gA+COBJDhIBwns42zcd5Q4wtWACSs4ZSIWpUxUa7m6B6g8EkYbyI1bxTQJS6Ac7V4Vkx/FIT8MCHKG7tnQUcrL3gt5zkNMumClSjkBwJQWBb9H6pSioDBuDLOMVrLEsBDvWqoj1oxeBf6rUJfZRPevjgvMgACM3xYz3hvoO6b7K2wNmmERXi9C5DyJ/m4T2mzRUp5YwBwRYo4Kzcb4edP+AiaEYDcVQR0raB7/FNpsp7/1UQanUxcjvqWMB2pkpMWxlCK3CMA4JDWoKq8Y7uMi/k5b4FjAHGZiE1yVhgi5Tq5Ik7b1lpVCaQRt1c5ABSAyMKgaPYwqTRf0WxlslY27Hi0ySG8YJr9eK4fETiK3UcBkok8aRPhSpm2nRdKJUtVdZGBeAH5b+74P+DfFSAk2URXMVAzH7Qes0eIGHNZYbyWvZKI3LQpVJeQ+J6n8bRqHrr2jrbgNHaBC1WWk5pupj4KB2U3B0nVMpv1NmkyWVIsTz+ctQnqU1q8Rc7TRIKlhdDfw90LissiqlKFUf73gAU5QXsGcy7NeUvZ7yTZRbdxaT66QB3MpwF0FxCj3BGyHW4CH+l9UDQsCpp3C6yjGEfORxRRP6JRU0bZ6dSqzqAQ4lsmwFFuVRMmu/6y8XcVnFL/r6JcHNlLB6XEmOKyOCYweO1UybSYAPwqyOUI86uZNPmkLTFg9BuOCa6i+MZfsyyTN1e4C/ju5SS4mQZe5lLJy27jFl4Kt2jXcZcRjIIOa/Sgnld+PPxiCq9Uwo3KYvkvgHAY5LoGeUo4acr0M+0WqFymtype3NTThfMzjZW1ieAmdqxTJWGbUu1YeIWzCUQznvAGH5QtlSfvMFNsNwngq4TdtDe4YODi2NDjsnWln7G8XAJSEhmUJ72/Q6F01sJmXmOOr+IcjIF2gUAczXscfqvRWYnfabFlxAI4zPnAEAwfYDEFAXcr7LpblIHbOUpsSuFCayH+OQ6rTD/3WgzKdVe+OLdTA6Pjv2uDaQRh35aCjKuDevkGvPd4rS1rGMSfVuCIwjfDwhtREYCoMA07A/R2wUjhA/JwFKZkMZrS1ylXHlNkBg6uPwJTCly6wYh0wsark+LPGJAL6r4EZnFbnqgYYW0WJJzmO1qYXQKiC66dDGxwLStPgiBf9vQtjxLmkDKI5QZU6Ws4oiirhczphlYYJGAQBwUBQBkaiqRIOHNXvLYijOzLO2CRHct711mp37PtU6DeT8xbACck2UZJxQbFtN4zxMIC+H0C/enBzJGDwObizN4ci3XoyoN2Uk6zRah15EuYERD47Dgga84upzyZyy11UGcQRPuEnszg6VCMEBxdje78DALuqEYCuSXn3hycCgvvXeAylhQzrmOAA71DeGcGt/pgQ/KFRT/Jm7G+3BgYfcBvlQzUG1+57ppWUQ/VY2MnTqO0FQm1klLwdVgZ/is7GJT+LK42TQPVKOnnqiNs1P6YUopwRGNwleJZShu0+QNjXlD12wFyhvPN0DZaOYS25dWnLFcHAMzaTI8Qxv1LeHtGQbr9wyAETdT0tkG0guZf6ff+U6bS97WKA559sfCQCKIpinAeE+7hz+XREUJC+CPzgBDHNB+VKAjBKdN1Cwej5tikBnmrEc7BTYkSpOImFTPS6XMU/JHQjSaOJTlDjB6SjUp0aPyEWCswixR9M7KHa6etMUphg6jNoV+YJWTBu4/5DSBix/PEl5h6WR6YKfXeGqDduM99uSlmCwLQx4o4J4p20crOp3mKiUwMPSSp5L2cleahzSTK4jB6feV7gGhbibxH6vo9UHPt+TGiHRa0Tw4BpEXKmlZrXeIopRDWSiOo14SuYPnfQau0ib/G0Mh+J9/s5xSCJnMr/ljwPuuYtZGhfZNpOV4azewlDJmxDA4rfIdBjrGPIDpjoZUNd+FUqT5roJIMacEH9rwN9pxV/1gZV8eSw7BqDKzzl2KHZkXqVf5yjiSl9pin7DZNARXYlKHU7SXJmBmxOk6F22yLUhf5tuL5LmY+BYHDZHAbMZ5hiTtDYzhCK0d1MPcU00CBh9LtE2SXW3J45t0PRQ6XSupC6jxEY28OCHxXshk7Siaa0kNLYlEJrhXKoyf71kzSbgAn1Sjb0BYOH8Cl4IFp6F2CowLJsmWD/TAWxQeGZ5cUAZhHzO0woV0WoEA4XCEypALhph2BEqCBGLm0G6WbB/a5h6rFhwKA9aSXXmxWkY4+SDwfpSWhUYNxCgEEvwB0PxX2oe2OufD1lxfMVv490LOViS6XJxASsYGBuUuZT1n0UZVo90BDvOGQQKxW/EyAZW1O/Tkh8FUq2NgZThe8w91apeAeVfcoqwzuJjCp8YGQDTAVl3CbpwtzmbgupkKQppeLvO0Vx904UqbEBBpO8zzP3EJR9IXrNUUqbCJ6MwPLjIWW/5+xEVCVpw82JamNqyTCaCJOyJwoQf9/dHqFksopyq4eV3Wt6OQHwBCME1uFJGDBLFP8q4F0qfNN9yCJAc7WIuVbZb+QPCaqfZIK4UtuYSkIQs+JvMPfQNb9mMfi+ENsVpCmC90lYphTVzIJXCZF4fxRgHmTqHZhpP2K5qtLOQSuzciOWqtMjJJemdKFOMPK9tsBcrvLfuPfph8o7CWlD+4RYZpbK30KpEMS915DJcwGjqdw5jQHMNfXFAXMnkxljifAXEVznISUfdgzuls8TCludge/vCAbY9A7UmYJU7wwDpoliljmGDrB4db+2suUBrjRIAHqc1cyA0Kgv04peC8igc0FgUErbhdwK/53KbG1+i+maiTD/2hjmlXDj6kYhcLqFRN1k9VHC3ibD3KVNCF/h4w4g3kZq20c1Hs444s7EXwLXcNMM/2/NNUxe9xxxLZVJuJ3PdpMjCQLzYcVvijULqPt0CsUh+hv6WC7FFynOYQKrmRYq+ayhKofueoXi95zQ1lwb0i8eGPoRqbyoSkcs8xaOTEfuEaRbVfyDhqtp8CZaqwI7lRHpUcW8nljsN+WVIK6LYoCzjrJ6KS9aRioVlZZLeV7CEAMU8r9faoTSwQsUArxk0U8vGfrFKvxYbZpU5l5lVxU8RHWdO6KkBBtI75uFyFICZYspWAoY0QWUmF5EOVEjGcaj5PlwWwXfcdwe4dlp8mh4wvRzyvsHGNO0ReqjtOMVCjlC3+79rwADABLrDqwDuVDSAAAAAElFTkSuQmCC");
        }
        else
        {
            // Same three format arguments as the kiosk branch, so both templates must use
            // placeholders {0} version, {1} app title and {2} image source in the same way.
            tblTxt.HtmlBodyContent = string.Format(AppResourceTexts.txtImpressum,
            (double.Parse(Gem2GoHttpConnection.IfVersion) / 100).ToString("0.0#", new CultureInfo("en-US")),
            AppResourceTexts.appTitle,
            "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAEYAAABGCAYAAABxLuKEAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAyhpVFh0WE1MOmNvbS5hZG9iZS54bXAAAAAAADw/eHBhY2tldCBiZWdpbj0i77u/IiBpZD0iVzVNME1wQ2VoaUh6cmVTek5UY3prYzlkIj8+IDx4OnhtcG1ldGEgeG1sbnM6eD0iYWRvYmU6bnM6bWV0YS8iIHg6eG1wdGs9IkFkb2JlIFhNUCBDb3JlIDUuNi1jMTExIDc5LjE1ODMyNSwgMjAxNS8wOS8xMC0wMToxMDoyMCAgICAgICAgIj4gPHJkZjpSREYgeG1sbnM6cmRmPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5LzAyLzIyLXJkZi1zeW50YXgtbnMjIj4gPHJkZjpEZXNjcmlwdGlvbiByZGY6YWJvdXQ9IiIgeG1sbnM6eG1wPSJodHRwOi8vbnMuYWRvYmUuY29tL3hhcC8xLjAvIiB4bWxuczp4bXBNTT0iaHR0cDovL25zLmFkb2JlLmNvbS94YXAvMS4wL21tLyIgeG1sbnM6c3RSZWY9Imh0dHA6Ly9ucy5hZG9iZS5jb20veGFwLzEuMC9zVHlwZS9SZXNvdXJjZVJlZiMiIHhtcDpDcmVhdG9yVG9vbD0iQWRvYmUgUGhvdG9zaG9wIENDIDIwMTUgKE1hY2ludG9zaCkiIHhtcE1NOkluc3RhbmNlSUQ9InhtcC5paWQ6NTkzNUQ3NTdCQjZEMTFFNUFCMTRGNDIyRURDMkZFM0UiIHhtcE1NOkRvY3VtZW50SUQ9InhtcC5kaWQ6NTkzNUQ3NThCQjZEMTFFNUFCMTRGNDIyRURDMkZFM0UiPiA8eG1wTU06RGVyaXZlZEZyb20gc3RSZWY6aW5zdGFuY2VJRD0ieG1wLmlpZDo1OTM1RDc1NUJCNkQxMUU1QUIxNEY0MjJFREMyRkUzRSIgc3RSZWY6ZG9jdW1lbnRJRD0ieG1wLmRpZDo1OTM1RDc1NkJCNkQxMUU1QUIxNEY0MjJFREMyRkUzRSIvPiA8L3JkZjpEZXNjcmlwdGlvbj4gPC9yZGY6UkRGPiA8L3g6eG1wbWV0YT4gPD94cGFja2V0IGVuZD0iciI/Pgn0FlsAAAwxSURBVHjazFwNcFxVFb5vN5v/34a2pIkCTSmCQCUgVikgLbT8FQGpI0UEf2BGLONgEdCxw+gwKlhgRmekQsdBHfkpioJWQGuplDKFQiNoW6HSlv6kTZukTZNNNtlkn+fknUdu3t5z3n1vV8Yzcya77929797vnv97XxzXdZVPv69sUwaaArwQeA7wLOBmur4L+F/Aa4H/CHxUmQl/fwdwGfCosqdS4LeAV9D384C/AtwLnANOUn9/AF5n2efxwDcBTwIeAnaAG4D/c9XA5u/rDZ0QYC4Fvgf4jJAHbgNeCvyc4d7pwG+qeLQJ+Gz6/G3gHxjaPA98iWV/9wF/y3D9AADTpF9ICJ18GbGyAAXpZODVwDcY7qWBu2ICs1v73M20ORH4OIu+SoBnM/f6gxc4YC4Cvp/E2ZZQLB8Fnmu4nowJjMN81qkV+KsWfV0G/CmL54jAfBe4PuZk0J7UquJQuWW7Uy3azIuyQEFgqoCvBT6XaZ8Ffg14PRkvEy2gQXyQwFwY8swZEezQ+3qn03TgiwWxvR34J8A1wNcDP0DeJkgXAD9D3oMj9CjLgdcAp5ix7bWcRzXwfOC/Mfc/QeDEBubjwDOZtk8SKEh9wD8je/JZQ9uzySV2hQCzjoApBs2l0OCg4d78qJ0lDBa+mWn7BuNOTTTLwkYlCrBjJjoL+NPMIl0XtbOgxExlBjsUcJ0+vQz8S1I9PyBCA3eEOOrCFErnAK8yLFKyUGAayX4EKQN82HB9A/H/C6Hj+DnwVvp+LPCSOB0FV2wy026Y7EqxaaTI/U0mQ+tTM0XeBQNTK7jpTJEnkWOksFBaRGEH0pVxOwmqUoUwiWyRJ5Ai97/Q4K5TlBz+KUa/l5Ct7AD+erGAkVbXz4wxbvkY2aIsI4XD5MUyIeH+fMGV9lP+5caYVxv1X1MsYNwQcJCmAT9MutvHAIMgnonpfAES1W8BikscNAk3A3carrtC8BpLYvREa1RTOW5F0jFXOmjXbMa0B3gA+COBJDhIBwns42zcd5Q4wtWACSs4ZSIWpUxUa7m6B6g8EkYbyI1bxTQJS6Ac7V4Vkx/FIT8MCHKG7tnQUcrL3gt5zkNMumClSjkBwJQWBb9H6pSioDBuDLOMVrLEsBDvWqoj1oxeBf6rUJfZRPevjgvMgACM3xYz3hvoO6b7K2wNmmERXi9C5DyJ/m4T2mzRUp5YwBwRYo4Kzcb4edP+AiaEYDcVQR0raB7/FNpsp7/1UQanUxcjvqWMB2pkpMWxlCK3CMA4JDWoKq8Y7uMi/k5b4FjAHGZiE1yVhgi5Tq5Ik7b1lpVCaQRt1c5ABSAyMKgaPYwqTRf0WxlslY27Hi0ySG8YJr9eK4fETiK3UcBkok8aRPhSpm2nRdKJUtVdZGBeAH5b+74P+DfFSAk2URXMVAzH7Qes0eIGHNZYbyWvZKI3LQpVJeQ+J6n8bRqHrr2jrbgNHaBC1WWk5pupj4KB2U3B0nVMpv1NmkyWVIsTz+ctQnqU1q8Rc7TRIKlhdDfw90LissiqlKFUf73gAU5QXsGcy7NeUvZ7yTZRbdxaT66QB3MpwF0FxCj3BGyHW4CH+l9UDQsCpp3C6yjGEfORxRRP6JRU0bZ6dSqzqAQ4lsmwFFuVRMmu/6y8XcVnFL/r6JcHNlLB6XEmOKyOCYweO1UybSYAPwqyOUI86uZNPmkLTFg9BuOCa6i+MZfsyyTN1e4C/ju5SS4mQZe5lLJy27jFl4Kt2jXcZcRjIIOa/Sgnld+PPxiCq9Uwo3KYvkvgHAY5LoGeUo4acr0M+0WqFymtype3NTThfMzjZW1ieAmdqxTJWGbUu1YeIWzCUQznvAGH5QtlSfvMFNsNwngq4TdtDe4YODi2NDjsnWln7G8XAJSEhmUJ72/Q6F01sJmXmOOr+IcjIF2gUAczXscfqvRWYnfabFlxAI4zPnAEAwfYDEFAXcr7LpblIHbOUpsSuFCayH+OQ6rTD/3WgzKdVe+OLdTA6Pjv2uDaQRh35aCjKuDevkGvPd4rS1rGMSfVuCIwjfDwhtREYCoMA07A/R2wUjhA/JwFKZkMZrS1ylXHlNkBg6uPwJTCly6wYh0wsark+LPGJAL6r4EZnFbnqgYYW0WJJzmO1qYXQKiC66dDGxwLStPgiBf9vQtjxLmkDKI5QZU6Ws4oiirhczphlYYJGAQBwUBQBkaiqRIOHNXvLYijOzLO2CRHct711mp37PtU6DeT8xbACck2UZJxQbFtN4zxMIC+H0C/enBzJGDwObizN4ci3XoyoN2Uk6zRah15EuYERD47Dgga84upzyZyy11UGcQRPuEnszg6VCMEBxdje78DALuqEYCuSXn3hycCgvvXeAylhQzrmOAA71DeGcGt/pgQ/KFRT/Jm7G+3BgYfcBvlQzUG1+57ppWUQ/VY2MnTqO0FQm1klLwdVgZ/is7GJT+LK42TQPVKOnnqiNs1P6YUopwRGNwleJZShu0+QNjXlD12wFyhvPN0DZaOYS25dWnLFcHAMzaTI8Qxv1LeHtGQbr9wyAETdT0tkG0guZf6ff+U6bS97WKA559sfCQCKIpinAeE+7hz+XREUJC+CPzgBDHNB+VKAjBKdN1Cwej5tikBnmrEc7BTYkSpOImFTPS6XMU/JHQjSaOJTlDjB6SjUp0aPyEWCswixR9M7KHa6etMUphg6jNoV+YJWTBu4/5DSBix/PEl5h6WR6YKfXeGqDduM99uSlmCwLQx4o4J4p20crOp3mKiUwMPSSp5L2cleahzSTK4jB6feV7gGhbibxH6vo9UHPt+TGiHRa0Tw4BpEXKmlZrXeIopRDWSiOo14SuYPnfQau0ib/G0Mh+J9/s5xSCJnMr/ljwPuuYtZGhfZNpOV4azewlDJmxDA4rfIdBjrGPIDpjoZUNd+FUqT5roJIMacEH9rwN9pxV/1gZV8eSw7BqDKzzl2KHZkXqVf5yjiSl9pin7DZNARXYlKHU7SXJmBmxOk6F22yLUhf5tuL5LmY+BYHDZHAbMZ5hiTtDYzhCK0d1MPcU00CBh9LtE2SXW3J45t0PRQ6XSupC6jxEY28OCHxXshk7Siaa0kNLYlEJrhXKoyf71kzSbgAn1Sjb0BYOH8Cl4IFp6F2CowLJsmWD/TAWxQeGZ5cUAZhHzO0woV0WoEA4XCEypALhph2BEqCBGLm0G6WbB/a5h6rFhwKA9aSXXmxWkY4+SDwfpSWhUYNxCgEEvwB0PxX2oe2OufD1lxfMVv490LOViS6XJxASsYGBuUuZT1n0UZVo90BDvOGQQKxW/EyAZW1O/Tkh8FUq2NgZThe8w91apeAeVfcoqwzuJjCp8YGQDTAVl3CbpwtzmbgupkKQppeLvO0Vx904UqbEBBpO8zzP3EJR9IXrNUUqbCJ6MwPLjIWW/5+xEVCVpw82JamNqyTCaCJOyJwoQf9/dHqFksopyq4eV3Wt6OQHwBCME1uFJGDBLFP8q4F0qfNN9yCJAc7WIuVbZb+QPCaqfZIK4UtuYSkIQs+JvMPfQNb9mMfi+ENsVpCmC90lYphTVzIJXCZF4fxRgHmTqHZhpP2K5qtLOQSuzciOWqtMjJJemdKFOMPK9tsBcrvLfuPfph8o7CWlD+4RYZpbK30KpEMS915DJcwGjqdw5jQHMNfXFAXMnkxljifAXEVznISUfdgzuls8TCludge/vCAbY9A7UmYJU7wwDpoliljmGDrB4db+2suUBrjRIAHqc1cyA0Kgv04peC8igc0FgUErbhdwK/53KbG1+i+maiTD/2hjmlXDj6kYhcLqFRN1k9VHC3ibD3KVNCF/h4w4g3kZq20c1Hs444s7EXwLXcNMM/2/NNUxe9xxxLZVJuJ3PdpMjCQLzYcVvijULqPt0CsUh+hv6WC7FFynOYQKrmRYq+ayhKofueoXi95zQ1lwb0i8eGPoRqbyoSkcs8xaOTEfuEaRbVfyDhqtp8CZaqwI7lRHpUcW8nljsN+WVIK6LYoCzjrJ6KS9aRioVlZZLeV7CEAMU8r9faoTSwQsUArxk0U8vGfrFKvxYbZpU5l5lVxU8RHWdO6KkBBtI75uFyFICZYspWAoY0QWUmF5EOVEjGcaj5PlwWwXfcdwe4dlp8mh4wvRzyvsHGNO0ReqjtOMVCjlC3+79rwADABLrDqwDuVDSAAAAAElFTkSuQmCC");
        }


        // A zero-padding stack layout holds the web view so the page content reaches the container
        // edges.
        StackLayout gr = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
        gr.Children.Add(tblTxt);
        // FullWidth places the page without the side margins used for normal content blocks.
        addContainer(ContainerType.FullWidth, gr);
    }
}
