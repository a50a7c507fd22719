/*
 * Drives the login form's steps and pre-fills its credential fields for one connection. A back
 * press rewinds loginState one step: Start hands the press to the base view, Login and Register
 * return to Start, and ForgotPassword returns to Login. Each rewind hides and shows the controls
 * declared here. GetSecureLoginData reads a username and password from SecureStorage under keys
 * built from the connection's Gnr, so httpConnection and both entry fields must be set first.
 */
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using System.Web;
using Newtonsoft.Json.Linq;
using QuaroRix.Helpers;

using ZXing.Aztec.Internal;
using static SQLite.SQLite3;

namespace QuaroRix.Views
{
    public partial class loginDetailView : MasterDetailView
    {
        #region LoginVars
        /// <summary>
        /// The step of the form; back returns one step (see OnBackButtonPressed). The same enum
        /// stands in loginDetailView.Abt.cs, which stays out with its closure class abt.
        /// </summary>
        public enum LoginState { Start, Login, Register, ForgotPassword }
        /// <summary>
        /// Starts at Start; OnBackButtonPressed reads it and moves it back one step.
        /// </summary>
        LoginState loginState = LoginState.Start;
        /// <summary>
        /// Read for SessionId and Gnr by the back handler and GetSecureLoginData, so it must be
        /// assigned before either of them runs.
        /// </summary>
        Gem2GoHttpConnection httpConnection;
        Gem2GoHttpConnection connection;
        DetailLoadingData data;
        List<QuaroRix.Json.jsonTextListItem> teilnahmebedinungtext;
        TextLabel lblControlNumber2, lblDescription, lblDescriptionMore;
        TorreviaWebView wvrJoinBonusProgram;
        string socialMediaToken;
        busyIndicatorView busyLoader;
        string userAgent;
        TorreviaMaterialTextField entryUserName;
        TorreviaMaterialTextField entryPasswort;
        Grid btnGrid, btnGridSozialMedia;
        TorreviaIconButton btn;
        TorreviaButton btnLogout;
        TextLabel lblPwdForgotton, lblRegister, lblLoggedInUser, lblLoginNow;
        private TorreviaMaterialTextField entryPasswortBestaetigen;
        TorreviaMaterialTextField entryVName;
        TorreviaMaterialTextField entryNName;
        private TorreviaMaterialTextField entryControl;
        TorreviaMaterialTextField entryControlPwdForgotten;
        Grid gridBtnSubmit;
        Grid gPwdForgottenUser;
        TorreviaButton btnBack, btnWeiter, btnAbsenden;
        /// <summary>
        /// Hold the last values read from SecureStorage, or null when nothing is stored under the
        /// key.
        /// </summary>
        string storedPWD;
        string storedUsername;
        bool rememberUserData;
        TorreviaPushSwitch rememberDataCheckbox;
        Gem2GoHttpConnection.Gem2GoFunktion redirectfunkion;
        #endregion LoginVars

        /// <summary>
        /// Returns true to consume the press whenever it only rewinds a step, and returns the base
        /// result only for Start.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            switch (loginState)
            {
                case LoginState.Start:
                    return base.OnBackButtonPressed();
                case LoginState.Register:
                case LoginState.Login:
                    // Login and Register share one reset. ToggleForm gets true only when the
                    // session id is non-empty; for example, an empty SessionId gives
                    // ToggleForm(false).
                    ClearForm();
                    setIsVisible(gPwdForgottenUser, false);
                    setIsVisible(gridBtnSubmit, false);
                    setIsVisible(rememberDataCheckbox, true);
                    setIsVisible(entryPasswortBestaetigen, false);
                    setIsVisible(entryVName, false);
                    setIsVisible(entryNName, false);
                    setIsVisible(btnGrid, true);
                    ToggleForm(!string.IsNullOrEmpty(httpConnection.SessionId));
                    loginState = LoginState.Start;
                    return true;
                // Steps back to Login, not Start, and restores the username placeholder and the
                // password field that this step keeps visible.
                case LoginState.ForgotPassword:
                    setIsVisible(gPwdForgottenUser, false);
                    setIsVisible(gridBtnSubmit, false);
                    setIsVisible(btnAbsenden, false);
                    setIsVisible(slStartForm, false);
                    setIsVisible(rememberDataCheckbox, true);
                    setIsVisible(btnGrid, true);
                    entryUserName.Placeholder = AppResourceTexts.lblUserNameOrEmail;
                    setIsVisible(entryPasswort, true);
                    setIsVisible(entryUserName, true);
                    setIsVisible(btnGridSozialMedia, true);
                    setIsVisible(lblPwdForgotton, true);
                    setIsVisible(slPreForm, false);
                    setIsVisible(slPreFormAnmelden, true);
                    setIsVisible(slPreFormRegister, false);
                    loginState = LoginState.Login;
                    return true;
            }
            // Reached only by a value outside the four named states.
            return base.OnBackButtonPressed();
        }

        #region WebviewLogin
        TorreviaWebView wvrLogin;
        StackLayout slLoginDescription;
        TorreviaIconButton btnVorteile, btnStartAnmelden, btnStartRegister;
        VerticalStackLayout slStartForm;
        Grid btnStartGrid;
        VerticalStackLayout slPreForm,slPreFormAnmelden,slPreFormRegister;


        /// <summary>
        /// Only stores its arguments; no control is built here. redirectfunkion defaults to
        /// undefined when the caller gives none.
        /// </summary>
        public loginDetailView(busyIndicatorView biv, string  userAgent, QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion redirectfunkion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined) :base(false, null, true, false)
        {
            busyLoader = biv;
            this.userAgent = userAgent;   
            this.redirectfunkion = redirectfunkion;
        }

        /// <summary>
        /// Being async void, callers cannot await it, so the fields fill in after the call returns.
        /// An empty or missing stored value leaves that field's text as it was. Each Gnr has its
        /// own pair of keys.
        /// </summary>
        private async void GetSecureLoginData()
        {

            storedUsername = await SecureStorage.GetAsync($"Gem2GoUsername{httpConnection.Gnr}");
            storedPWD = await SecureStorage.GetAsync($"Gem2GoPWD{httpConnection.Gnr}");
            if (!string.IsNullOrEmpty(storedUsername))
            {
                entryUserName.Text = storedUsername;
            }
            if (!string.IsNullOrEmpty(storedPWD))
            {
                entryPasswort.Text = storedPWD;
            }
        }
        #endregion WebviewLogin

        #region Boni
        StackLayout slJoinBonusProgram;
        TorreviaButton btnJoinBonusWorld, btnCancelJoinBonusWorld, btnCancelBonusWorld;
        Switch swJoinBonusProgram;
        #endregion Boni

        #region Änderung des Benutzers
        StackLayout slChangeUserPwd, slChangeUserEmail, slChangeUserData;
        TorreviaFilterCombo comboAnredeChange;
        #endregion Änderung des Benutzers

        #region BonusPromotion
        StackLayout slBonusPromotion;
        /// <summary>
        /// Public and false by default, so callers must set it to turn the promotion on.
        /// </summary>
        public bool ShowPromotion = false;
        #endregion BonusPromotion
    }
}
