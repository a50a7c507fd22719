/*
 * Exposes the generated Android resource constants under the app's namespace.
 */
using _Microsoft.Android.Resource.Designer;

namespace Gem2Go
{
    public class Resource : ResourceConstant
    {
    }
}
