using QuaroRix.Data;
using QuaroRix.Views;

namespace QuaroRix
{
    public partial class App
    {
        /// <summary>The one main page; the window shows it and the platform head talks to it.</summary>
        public MainPage AppMainPage { get; private set; }

        public App()
        {
            // The colours the XAML screens (Talberex) name as resources.
            Resources.MergedDictionaries.Add(new Styles.ThemePalette());
            AppMainPage = new MainPage();
        }

        /// <summary>
        /// Called by the platform head once the app exists: chooses kiosk or regular start, then the
        /// main page's background tasks run (while the app is in the foreground).
        /// </summary>
        public void Init()
        {
            AppMainPage.Init();
            appIsSleeping = false;
            AppMainPage.ResumeTasks();
        }

        protected override Window CreateWindow(IActivationState activationState)
        {
            return new Window(AppMainPage);
        }

        protected override void OnResume()
        {
            appIsSleeping = false;
            AppMainPage.ResumeTasks();
        }

        /// <summary>The task loops end once appIsSleeping is set; StopTasks waits for them.</summary>
        protected override void OnSleep()
        {
            appIsSleeping = true;
            AppMainPage.StopTasks();
        }

        /// <summary>
        /// Opens the content a link names (a gem2go:// deep link, a push link); no link loads the
        /// start content.
        /// </summary>
        public void loadContentFromUrl(string url)
        {
            AppMainPage.loadContentFromUrl(Tools.GetStartParameter(url));
        }
    }
}
