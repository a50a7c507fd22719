/*
 * Shows a login screen whose intro panel depends on the platform and the instance number, and
 * opens a camera QR scanner in a bottom fullscreen sheet when the scan button is clicked. When
 * scanning finishes, the camera is disabled, a content switch with empty sheet arguments is raised
 * on the main thread, and the first result is wrapped in a ZXing QR Result for the bound
 * LoginViewModel, whose command then runs. CheckPermission requests camera access and raises
 * ReloadPage only when access is granted and a handler is attached.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using ZXing;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace QuaroRix.Views.Xaml.Talberex;

public partial class TalberexLoginView : ViewContainer
{
    public delegate void ReloadPageDelegate(object sender);
    public event ReloadPageDelegate? ReloadPage;

    public TalberexLoginView(gemeindeKonfig instanceConfig)
    {
        InitializeComponent();

        // The two visibility conditions are exact complements, so exactly one intro panel shows:
        // iOSIntro on iOS or for instance 1967, AndroidIntro otherwise.
        AndroidIntro.IsVisible = DeviceInfo.Platform != DevicePlatform.iOS && instanceConfig.Gnr != 1967;
        iOSIntro.IsVisible = DeviceInfo.Platform == DevicePlatform.iOS || instanceConfig.Gnr == 1967;

        if (instanceConfig.Gnr == 1967)
        {
            iOSIntroText.Text = "Um sich zu registrieren bitte den QR Code von der Musterortkarte oder den QR Code den Ihnen der Altstoffsammelzentrum Mitarbeiter anzeigt an die Kamera Ihres Smartphones halten";
        }

        qrscanbtn.Clicked += (s, e) =>
        {
            // Scanner height is the container height minus a top and a bottom bar, e.g. 800 - 2 *
            // 60 = 680.
            double screenHeight = LayoutDimensions.Instance.appContainerHeight - (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar));
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // On iOS a positive bottom safe-area inset is also subtracted, e.g. 680 - 34 =
                // 646.
                if (Tools.safeArea.Bottom > 0)
                {
                    screenHeight = screenHeight - Tools.safeArea.Bottom;
                }
            }

            qrScanView bv = new qrScanView(screenHeight, true);
            bv.HeightRequest = screenHeight;
            bv.SwitchContent += (a, c) => { };
            bv.GoBack += (d, ef) => { };
            bv.LoadDetailData(null);

            bv.cameraBarcodeReaderView.OnDetectionFinished += (f, g) => { BarcodesDetected(f, g, bv.cameraBarcodeReaderView); };
            OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs() { Meldung = AppResourceTexts.lblQrScanner, Content = bv, DisableScrollView = true });
        };
    }

    public void CheckPermission()
    {
        App.CheckPermission.Invoke([App.AppPermission.Camera], false, (allowed) =>
        {
            if (allowed && ReloadPage != null)
            {
                ReloadPage.Invoke(this);
            }
        });
    }

    private void BarcodesDetected(object sender, BarcodeScanning.OnDetectionFinishedEventArg e, BarcodeScanning.CameraView scanner)
    {
        // Turning the camera off first keeps further frames from raising more detections while
        // this one is handled.
        scanner.CameraEnabled = false;

        MainThread.BeginInvokeOnMainThread(() =>
        {
            OnSwitchContent(this, new LoadBottomFullscreenSheetEventArgs());
        });

        // The cast throws unless BindingContext has been set to a LoginViewModel before a scan
        // completes.
        LoginViewModel vm = (LoginViewModel)BindingContext;

        BarcodeScanning.BarcodeResult first = e.BarcodeResults.FirstOrDefault();
        List<ResultPoint> points = new List<ResultPoint>();

        Result result = new Result(first.RawValue, first.RawBytes, points.ToArray(), ZXing.BarcodeFormat.QR_CODE);

        vm.ScanResult = result;
        vm.ScanResultCommandAction();
    }
}
