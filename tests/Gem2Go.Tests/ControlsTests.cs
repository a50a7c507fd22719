/*
 * Each test builds one of the app's controls or helpers in process, with no launcher or server,
 * drives it directly and checks what it produced: spans, the chosen template, a converted value,
 * raised events, pins or view state. The tests share no state. Only the section test needs setup
 * first: the Android host platform is initialised and its main looper prepared before the view
 * container is created, and the looper is then run so that deferred work happens before the
 * asserts.
 */
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices.Sensors;
using QuaroRix.BelraZo;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Templates;
using Xunit;

namespace Gem2Go.Tests;

public class ControlsTests
{
    [Fact]
    public void ChatHtmlBecomesSpansWithStylesLineBreaksBulletsLinksAndReferenceIcons()
    {
        // The input mixes repeated spaces, an entity, paragraphs, a line break, a list item, a
        // link and a bracketed reference, so that one conversion covers each rule.
        var html = "<p>Hallo   <b>Welt</b></p><p>a&amp;b<br>c</p><ul><li>eins</li></ul><a href=\"https://example.org\">Link</a> [R2]";
        var spans = ((FormattedString)new TorreviaHtmlToSpanConverter(true).Convert(html, typeof(FormattedString), null, CultureInfo.InvariantCulture)).Spans;

        // Traced: "Hallo   " collapses to "Hallo ", each closing paragraph and the <br> give "\n",
        // "&amp;" becomes "&", the list item gets "• ", and "[R2]" becomes the single character at
        // 0xE0EF.
        Assert.Equal("Hallo Welt\na&b\nc\n• eins\nLink " + char.ConvertFromUtf32(0xE0EF), string.Concat(spans.Select(s => s.Text)));
        Assert.Equal(FontAttributes.Bold, spans.Single(s => s.Text == "Welt").FontAttributes & FontAttributes.Bold);
        var link = spans.Single(s => s.Text == "Link");
        Assert.Equal(TextDecorations.Underline, link.TextDecorations & TextDecorations.Underline);
        Assert.Single(link.GestureRecognizers);
        // That reference character is the last span and is drawn in FontAwesome, so the code point
        // only works together with this font.
        Assert.Equal("FontAwesome", spans.Last().FontFamily);
    }

    /// <summary>Gives every DataTemplate property of a selector a template of its own.</summary>
    private static T WithTemplates<T>(T selector) where T : DataTemplateSelector
    {
        // Each DataTemplate property gets a distinct instance. Without that they would all be
        // null, and Assert.Same could not tell which template a selector returned.
        foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(DataTemplate)))
            p.SetValue(selector, new DataTemplate(() => new Label()));
        return selector;
    }

    [Fact]
    public void StartPageSelectorPicksTheRowByTypeFeedKindAndPictureShape()
    {
        var s = WithTemplates(new StartseiteDataTemplateSelector());
        Assert.Same(s.PortraitWithDateTemplate, s.SelectTemplate(new feedItem { Ot = "TERMIN", eImageAspect = itemBase.ImageAspect.Portrait }, null));
        Assert.Same(s.PortraitTemplateBorder, s.SelectTemplate(new feedItem { Ot = "ZEITUNG", eImageAspect = itemBase.ImageAspect.Portrait }, null));
        Assert.Same(s.LandscapeTemplateNewsadoo, s.SelectTemplate(new feedItem { Ot = "NEWSADOO", eImageAspect = itemBase.ImageAspect.Square }, null));
        Assert.Same(s.LandscapeStoererTemplate, s.SelectTemplate(new feedItem { Ot = "TERMIN", IsStörer = true }, null));
        // Group rows are told apart by their Gem2Go function: the street waste calendar gets the
        // calendar row, and the news list gets a quick link.
        Assert.Same(s.KalenderTemplate, s.SelectTemplate(new groupItemStartseite("Müll", "muell", Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist), null));
        Assert.Same(s.QuickLinkTemplate, s.SelectTemplate(new groupItemStartseite("News", "news", Gem2GoHttpConnection.Gem2GoFunktion.newslist), null));
        Assert.Same(s.NoEntryTemplate, s.SelectTemplate(new noEntryItem(), null));
        Assert.Same(s.LandscapeWithDateTemplate, s.SelectTemplate(new indicatorItem(), null));
    }

    [Fact]
    public void FeedSelectorPicksTheLayoutByKindAndPictureShape()
    {
        var s = WithTemplates(new VMDataTemplateSelector());
        Assert.Same(s.PortraitWithDateTemplate, s.SelectTemplate(new feedItem { Ot = "VERANSTALTUNG", eImageAspect = itemBase.ImageAspect.Portrait }, null));
        Assert.Same(s.SquareTemplateNewsadoo, s.SelectTemplate(new feedItem { Ot = "NEWSADOO", eImageAspect = itemBase.ImageAspect.Square }, null));
        Assert.Same(s.LandscapeTemplate, s.SelectTemplate(new feedItem { Ot = "TERMIN" }, null));
        Assert.Same(s.BasicTemplate, s.SelectTemplate(new indicatorItem(), null));
        // A null item yields a null template instead of throwing.
        Assert.Null(s.SelectTemplate(null, null));
    }

    [Fact]
    public void ChatSelectorSeparatesQuestionsAnswersWithAndWithoutSourcesAndOtherRows()
    {
        var s = WithTemplates(new CopilotChatTemplateSelector());
        // A user question stays on UserTemplate even when it has References; references only
        // switch the template for assistant answers.
        Assert.Same(s.UserTemplate, s.SelectTemplate(new copilotItem { Role = CopilotRole.User, References = "R1" }, null));
        Assert.Same(s.AssistentTemplate, s.SelectTemplate(new copilotItem { Role = CopilotRole.Assistant }, null));
        Assert.Same(s.AssistentTemplateWithReferences, s.SelectTemplate(new copilotItem { Role = CopilotRole.Assistant, References = "R1" }, null));
        Assert.Same(s.IndicatorTemplate, s.SelectTemplate(new indicatorItem(), null));
        // Any item that is not a chat or indicator row, here a feed item, falls to the header
        // template.
        Assert.Same(s.HeaderTemplate, s.SelectTemplate(new feedItem(), null));
    }

    [Fact]
    public void FilterValueAsIntConvertsNumbersEnumsAndTextAndGivesZeroOtherwise()
    {
        Assert.Equal(3, new TorreviaFilterObj { Value = 3.0 }.ValueAsInt);
        // An enum converts to its underlying number: Tuesday is 2.
        Assert.Equal(2, new TorreviaFilterObj { Value = DayOfWeek.Tuesday }.ValueAsInt);
        Assert.Equal(7, new TorreviaFilterObj { Value = "7" }.ValueAsInt);
        // Text that does not parse as a number gives 0, and so does an unset Value.
        Assert.Equal(0, new TorreviaFilterObj { Value = "alle" }.ValueAsInt);
        Assert.Equal(0, new TorreviaFilterObj().ValueAsInt);
    }

    [Fact]
    public void ReplaceRangeSwapsTheItemsWithOneReset()
    {
        var list = new RangeObservableCollection<int> { 1, 2 };
        var events = new List<NotifyCollectionChangedAction>();
        list.CollectionChanged += (s, e) => events.Add(e.Action);
        list.ReplaceRange(new[] { 5, 6, 7 });
        Assert.Equal(new[] { 5, 6, 7 }, list);
        // Replacing three items after two raises exactly one Reset, not a remove and add per item.
        Assert.Equal(new[] { NotifyCollectionChangedAction.Reset }, events);
    }

    [Fact]
    public async Task AsyncCommandRunsOnceAtATimeAndHandsFaultsToTheHandler()
    {
        var gate = new TaskCompletionSource();
        int runs = 0;
        // The gate holds the first run open, so the command is still busy when the next call
        // comes.
        var command = new AsyncCommand(async () => { runs++; await gate.Task; });
        var first = command.ExecuteAsync();
        Assert.False(command.CanExecute());
        // A call made while a run is still pending returns without running the delegate, so runs
        // stays at 1 once the gate opens.
        await command.ExecuteAsync();
        gate.SetResult();
        await first;
        Assert.Equal(1, runs);
        Assert.True(command.CanExecute());

        var handler = new Handler();
        ((System.Windows.Input.ICommand)new AsyncCommand(() => throw new InvalidOperationException("x"), null, handler)).Execute(null);
        Assert.IsType<InvalidOperationException>(handler.Error);
    }

    private class Handler : IErrorHandler
    {
        public Exception Error;
        public void HandleError(Exception ex) => Error = ex;
    }

    [Fact]
    public void MapShowsPinsAndAMarkerTapSetsTheMarker()
    {
        var map = new TorreviaMapViewRender(true, 19f) { UseMapMarker = true };
        map.pinData = new List<mapViewDataPin> { new() { Latitude = 47.1, Longitude = 15.4, PinTitle = "Rathaus" } };
        Assert.Equal("Rathaus", map.Pins.Single().Label);

        MapClickedEventArgs clicked = null;
        map.MapClick += (s, e) => clicked = e;
        // A click sets markerData to the clicked location and adds the marker pin beside the one
        // data pin, which gives 2 pins, and it raises MapClick.
        map.SendMapClicked(new Location(47.2, 15.5));
        Assert.Equal(47.2, map.markerData.Latitude);
        Assert.Equal(2, map.Pins.Count);
        Assert.NotNull(clicked);
    }

    [Fact]
    public void KioskLandscapeBarMarksTheTappedTab()
    {
        var bar = new QuaroRix.BotBarController();
        // The kiosk landscape view is built before SetBarButtons works on its tab views.
        bar.GetViewKioskLandscape();

        bar.SetBarButtons(IconImage.TapImageType.Profil);
        // The tapped tab carries the txtAusgewaehlt hint, and every other tab gets an empty hint.
        Assert.Equal(QuaroRix.Texts.AppResourceTexts.txtAusgewaehlt, SemanticProperties.GetHint(bar.slProfil));
        Assert.Equal("", SemanticProperties.GetHint(bar.slHome));
    }

    [Fact]
    public void SectionShownAgainBeforeItsParkingHideRanStaysShown()
    {
        typeof(AndroidHost.Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);
        AndroidHost.Device.MainLooper.Prepare();
        var section = new QuaroRix.Views.MainPageViewContainer();
        // Left and then Visible are called back to back, so the work queued by the hide has not
        // yet run when the section is shown again; RunUntilIdle then drains that work.
        section.viewMove(QuaroRix.Views.MainPageViewContainer.ViewParking.Left, false, true);
        section.viewMove(QuaroRix.Views.MainPageViewContainer.ViewParking.Visible, false, true);
        AndroidHost.Device.MainLooper.RunUntilIdle(100, 5000);

        // The later Visible wins: the section stays shown and is not moved.
        Assert.True(section.IsVisible);
        Assert.Equal(0, section.TranslationY);
    }

    [Fact]
    public void FilterComboWithNoChoicesTakesAValueAndShowsItsPlaceholder()
    {
        var combo = new TorreviaFilterCombo("Kategorie", new List<TorreviaFilterObj>(), "Bitte wählen");
        int changes = 0;
        // Every raised change must carry a null selected object, since no choice exists.
        combo.SelectionChanged += (s, e) => { changes++; Assert.Null(e.SelectedObject); };

        // Value 0 matches no choice, yet it raises exactly one change and shows the placeholder
        // text.
        combo.SetSelectedValue(0);

        Assert.Equal(1, changes);
        Assert.Equal("Bitte wählen", combo.SelectedItem.Text);
    }
}
