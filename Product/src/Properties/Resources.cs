using System.Drawing;
using Shared;

namespace Product.Properties
{
    /// <summary>
    /// 程序的图片，内嵌于 Resources 文件夹
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Every read decodes a new Bitmap the caller must dispose; an unknown name throws.
        /// </summary>
        internal static Bitmap bg
        {
            get { return new Bitmap(AssemblyWinUI.GetManifestResourceStream("Product.Resources.MainWin.ArtDialog.bg.png")); }
        }

        internal static Bitmap login_s
        {
            get { return new Bitmap(AssemblyWinUI.GetManifestResourceStream("Product.Resources.login_s.png")); }
        }
    }
}
