/*
 * Content view model contract for a dashboard: a shortcut menu with a selected item and command, a
 * QR code whose value, color, color-toggle command and countdown are bindable, card fields such as
 * tag number and validity dates held as strings, a refresh countdown, and capacity entries with a
 * command and a HasCapacity flag.
 */
using Gem2Go.Contracts.ViewModels.Base;
using Gem2Go.Contracts.Models.Api.AccessControl.Capacity;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Sql;

namespace Gem2Go.Contracts.ViewModels.Talberex;

public interface IDashboardViewModel : IContentViewModel
{ 
    RangeObservableCollection<menuItem> ShortCutItems { get; set; }

    System.Windows.Input.ICommand ShortcutCommand { get; }

    menuItem ShortCutItem { get; set; }

    System.Windows.Input.ICommand ToggleQrCodeImageColorCommand { get; }

    Microsoft.Maui.Graphics.Color QrCodeImageColor { get; set; }

    string QrCodeValue { get; set; }

    double QrCountDownValue { get; set; }

    string TagNumber { get; set; }

    string Info { get; set; }

    string CardHeader { get; set; }

    string ValidUntil { get; set; }

    string ValidFrom { get; set; }

    int RefreshCountDown { get; set; }

    RangeObservableCollection<CapacityFacade> CapacityItems { get; set; }

    System.Windows.Input.ICommand CapacityCommand { get; }

    bool HasCapacity { get; set; }
}
