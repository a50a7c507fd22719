/*
 * A Grid built on the MAUI compatibility Grid, adding no members.
 */
namespace QuaroRix.BelraZo
{
    public class TorreviaXFGrid : Microsoft.Maui.Controls.Compatibility.Grid
    {
        public TorreviaXFGrid()
        {
        }
    }
}
