/*
 * Looks up a stored push tag for the tapped tile that has zero Onr and empty TypoOnr and HnrId,
 * and if one exists asks the user on the main thread whether to push it. On confirmation the tag
 * is handed to MainPage_SwitchContent as a PushTagAdd action. The optional callback runs after the
 * dialog is answered, or immediately when no tag matches.
 */
using System.Runtime.CompilerServices;
using System;
using System.Linq;
using System.Web;
using CommunityToolkit.Maui.Extensions;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using CommunityToolkit.Maui.Views;
using Font = Microsoft.Maui.Font;
using CommunityToolkit.Maui.Converters;
using FFImageLoading.Maui;

namespace QuaroRix.Views;

public partial class MainPage : ContentPage
{
	/// <summary>
    /// Checks if there is a corresponding push tag.
    /// If so opens a dialog
    /// if user confirmes pushs an update for the push tag to the server
	/// triggers callback
    /// </summary>
    void checkPushTag(Action onCallback = null)
	{
		// miTapped must be set, since its KachelGid is read; only the first match is used.
		var pushTag = instanceDatabaseConnection.InitTransaction(()=> instanceDatabaseConnection.getPushTags().FirstOrDefault(x=>x.Onr==0 && string.IsNullOrEmpty(x.TypoOnr) && x.KachelGid==miTapped.KachelGid && string.IsNullOrEmpty(x.HnrId)));
		if (pushTag!=null)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				// The buttons differ by platform: Yes/No for the first two OnPlatform arguments,
				// Cancel/Ok otherwise.
				App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote,
					string.Format(AppResourceTexts.lblHinweisListPush, miTapped.Text),
					DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok),
					(Object sender, App.MessageBoxResult e) =>
					{
						// Confirmation is whichever affirmative button belongs to the set shown.
						if (e.ButtonClicked == DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
						{
							this.MainPage_SwitchContent(this, new ActionLoadEventArgs
							{
								ActionValue = pushTag,
								TypeOfAction = ActionType.PushTagAdd
							});
						}
						// Runs whether or not the user confirmed.
						onCallback?.Invoke();
					});
			});
		}
		else
		{
			// With no matching tag, the callback fires synchronously without a dialog.
			onCallback?.Invoke();
		}
	}
}
