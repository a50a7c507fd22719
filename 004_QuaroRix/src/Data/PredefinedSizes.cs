using System.Collections.Generic;

namespace QuaroRix.Data
{
    /// <summary>
    /// Minimizes possible errors in missing prepared variants of resize values
    /// </summary>
    public class PredefinedSizes
    {
        public PredefinedSizes()
        {
        }

        #region "Declares"
        /// <summary>
        /// Ascending widths, in steps of 32 from 32 to 1280, then 1536, 2048, 3072 and 4096. Resize
        /// requests are kept to these values so a prepared variant exists.
        /// </summary>
        public static List<int> preDefinedImgSizes = new List<int>
        {32,64,96,128,160,192,224,256,288,320,352,384,416,448,480,512,544,576,608,640,672,704,736,768,800,832,864,896,928,960,992,1024,1056,1088,1120,1152,1184,1216,1248,1280,1536,2048,3072,4096};
        #endregion
    }
}
