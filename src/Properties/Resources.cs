using System.Drawing;
using System.Reflection;

namespace NorraDex.Properties
{
    /// <summary>
    /// The program's images. The two images are blank placeholders for the missing art
    /// (eit_intl_header.png and NorraDexnology.png, embedded in the assembly).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap eit_intl_header
        {
            get { return GetImage("eit_intl_header.png"); }
        }

        internal static Bitmap NorraDexnology
        {
            get { return GetImage("NorraDexnology.png"); }
        }

        private static Bitmap GetImage(string fileName)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraDex.Properties." + fileName));
        }
    }
}
