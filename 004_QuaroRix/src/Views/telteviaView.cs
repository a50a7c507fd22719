/*
 * Shows a page whose title comes from a text resource; the constructor stores a height and
 * optional deeplink, then LoadDetailData builds a white TelteviaRender with that deeplink, sized
 * to that height and the current container width, and makes it the content, while Reset and
 * Dismiss pass through to it.
 */
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Views;

public class telteviaView : ViewContainer
{
    private TelteviaRender pinView;
    /// <summary>
    /// The constructor always overwrites this default with its height argument.
    /// </summary>
    private double height = LayoutDimensions.Instance.appContainerHeight;
    private double curWidth;
    private bool invoked;
    private string deeplink;

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        // Remembers each new positive width, but only while invoked is false.
        if (width > 0 && width != curWidth && !invoked)
        {
            curWidth = width;
        }
    }

    public telteviaView(double height, string deeplink = null)
    {
        IsClippedToBounds = true;
        this.height = height;
        this.deeplink = deeplink;
    }

    public override string getPageTitle()
    {
        return AppResourceTexts.lblTeltevia;
    }

    /// <summary>
    /// Every call makes a new render that replaces the earlier one, so Reset and Dismiss act on the
    /// latest one.
    /// </summary>
    public void LoadDetailData(Gem2GoHttpConnection connection)
    {
        pinView = new TelteviaRender
        {
            deepLink = deeplink
        };
        pinView.HeightRequest = height;
        pinView.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrent;
        pinView.BackgroundColor = Colors.White;
        Content = pinView;
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    public void Reset()
    {
        // Until LoadDetailData has run, pinView is null and Reset does nothing.
        if (pinView != null)
        {
            pinView.Reset();
        }
    }

    public void Dismiss()
    {
        // Same guard as Reset: Dismiss does nothing before a render exists.
        if (pinView != null)
        {
            pinView.Dismiss();
        }
    }
}
