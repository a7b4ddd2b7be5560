using System.Drawing;
using System.Reflection;

namespace RIOConfig.Properties
{
    /// <summary>
    /// The program's images, embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap backgroundImage;

        /// <summary>
        /// The tab pages' background.
        /// </summary>
        internal static Bitmap background_image1
        {
            get
            {
                if (backgroundImage == null)
                {
                    backgroundImage = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("RIOConfig.Resources.background_image1.png"));
                }
                return backgroundImage;
            }
        }
    }
}
