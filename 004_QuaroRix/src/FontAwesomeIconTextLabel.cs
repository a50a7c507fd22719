/*
 * A TextLabel subclass that only adds an untyped Tag property for attaching an arbitrary object;
 * all display behaviour comes from TextLabel.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;

namespace QuaroRix
{
    /// <summary>
    /// Label with Icons
    /// Microsoft.Maui Label
    /// </summary>
    public class FontAwesomeIconTextLabel : TextLabel
    {

        #region Constructor
        public FontAwesomeIconTextLabel() : base()
        {
            
        }

        public object Tag { get; set; }
      
        #endregion

    }
}
