using System.IO;

namespace Nova.UninstallSoft
{
    /// <summary>
    /// 文件操作：删除软件文件夹、开始菜单和桌面快捷方式
    /// </summary>
    public class FileOperate
    {
        /// <summary>
        /// 删除文件夹和文件夹里所有的文件
        /// </summary>
        public static void DelFileFolder(string folderPath)
        {
            if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
                Directory.Delete(folderPath, true);
        }

        /// <summary>
        /// 删除各开始菜单路径下以软件名命名的程序组或快捷方式
        /// </summary>
        public static void DelStartMenu(string softName, string[] startMenuPaths)
        {
            DelShortcut(softName, startMenuPaths);
        }

        /// <summary>
        /// 删除各桌面路径下以该名称命名的快捷方式
        /// </summary>
        public static void DelDesktopFile(string fileName, string[] desktopPaths)
        {
            DelShortcut(fileName, desktopPaths);
        }

        private static void DelShortcut(string name, string[] folders)
        {
            foreach (string folder in folders)
            {
                string path = Path.Combine(folder, name);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                foreach (string file in new string[] { path, path + ".lnk" })
                    if (File.Exists(file))
                        File.Delete(file);
            }
        }
    }
}
