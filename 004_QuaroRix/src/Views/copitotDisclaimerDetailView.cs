/*
 * Builds a detail page that shows a disclaimer as HTML in a web view. The text comes from the
 * loaded copilot texts, with a bundled resource text as fallback.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;

public class copitotDisclaimerDetailView : MasterDetailView
{
	public copitotDisclaimerDetailView()
		: base(headerview: false, null, useNavigationBar: true, hasOnlyTitle: false)
	{
	}

	protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
	{
		// Waits until the copilot texts are loaded so the lookup by ID below can find them; the
		// returned value is discarded.
		_ = Tools.LoadCopilotTexts(connection).Result;
		LoadStartElements(null, AppResourceTexts.txtHaftungsausschluss, null, !hasActionBarItems());
		TorreviaWebView torreviaWebView = new TorreviaWebView();
		string copilotTextById = Tools.GetCopilotTextById("304116942");
		if (string.IsNullOrEmpty(copilotTextById))
		{
			copilotTextById = AppResourceTexts.txtCopilotDisclaimer;
		}
		torreviaWebView.HtmlBodyContent = string.Format(copilotTextById, Tools.Gem2GoCopilotText);
		addContainer(MasterDetailView.ContainerType.FullWidth, torreviaWebView);
	}
}
