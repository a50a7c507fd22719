/*
 * Content view model contract for the login screen: client and RFID card identifiers each with a
 * visibility flag, commands for registration, QR scanning, scan results, manual input and a card
 * option, scanner state for camera and NFC, a formatted NFC text, and the HTTP connection the view
 * model works against.
 */
using Gem2Go.Contracts.ViewModels.Base;
using QuaroRix.Data;

namespace Gem2Go.Contracts.ViewModels.Talberex;

public interface ILoginViewModel : IContentViewModel
{ 
    bool IsClientIdVisible { get; set; }

    string ClientId { get; set; }

    string RfIdCardId { get; set; }

    bool IsRfIdCardIdVisible { get; set; }

    System.Windows.Input.ICommand RegisterCommand { get; }

    Microsoft.Maui.Controls.FormattedString NfcText { get; }

    System.Windows.Input.ICommand QrCodeScanCommand { get; }

    bool IsScanning { get; set; }

    System.Windows.Input.ICommand ScanResultCommand { get; }

    object ScanResult { get; set; }

    int ScannerSize { get; set; }

    bool IsNfcScanning { get; set; }

    System.Windows.Input.ICommand ManualInputCommand { get; }
     
    bool IsPCardVisible { get; set; }

    System.Windows.Input.ICommand PCardCommand { get; }

    Gem2GoHttpConnection InstanceHttpConnection { get; set; }
}
