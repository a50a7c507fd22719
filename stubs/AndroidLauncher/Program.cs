// The launcher of the Android host stand-in: starts the app as Android does, then takes steps from the arguments or standard input.
namespace AndroidLauncher
{
	static class Program
	{
		static int Main (string [] args) => AndroidHost.Launcher.Main (typeof (Gem2Go.Resource).Assembly, args);
	}
}
