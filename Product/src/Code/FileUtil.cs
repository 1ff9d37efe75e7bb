using System.IO;

namespace Product.Code
{
    /// <summary>
    /// 文件夹操作
    /// </summary>
    public class FileUtil
    {
        public static bool IsExistDirectory(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public static void CreateDirectory(string directoryPath)
        {
            Directory.CreateDirectory(directoryPath);
        }
    }
}
