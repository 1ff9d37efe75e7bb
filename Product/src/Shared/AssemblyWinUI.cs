using System.IO;

namespace Shared
{
    /// <summary>
    /// 读取程序内嵌的资源
    /// </summary>
    public class AssemblyWinUI
    {
        public static Stream GetManifestResourceStream(string name)
        {
            // Searches only this class's assembly; an unknown name returns null.
            return typeof(AssemblyWinUI).Assembly.GetManifestResourceStream(name);
        }
    }
}
