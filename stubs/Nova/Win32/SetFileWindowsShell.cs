// Replacement for Nova.Win32.SetFileWindowsShell: registers a file type's icon and open command under HKEY_CLASSES_ROOT.
using Microsoft.Win32;

namespace Nova.Win32
{
    public static class SetFileWindowsShell
    {
        /// <summary>Sets HKCR\.ext to the type "extfile" and that type's DefaultIcon to <paramref name="iconPath"/>.</summary>
        public static bool SetFileIcon(string extension, string iconPath)
        {
            using (RegistryKey type = OpenType(extension))
            using (RegistryKey icon = type.CreateSubKey("DefaultIcon"))
                icon.SetValue("", iconPath);
            return true;
        }

        /// <summary>Sets the type's shell\open\command to open files with <paramref name="exePath"/>.</summary>
        public static bool SetFileOpenApplication(string extension, string exePath)
        {
            using (RegistryKey type = OpenType(extension))
            using (RegistryKey command = type.CreateSubKey(@"shell\open\command"))
                command.SetValue("", "\"" + exePath + "\" \"%1\"");
            return true;
        }

        private static RegistryKey OpenType(string extension)
        {
            string ext = extension.TrimStart('.');
            string typeName = ext + "file";
            using (RegistryKey extKey = Registry.ClassesRoot.CreateSubKey("." + ext))
                extKey.SetValue("", typeName);
            return Registry.ClassesRoot.CreateSubKey(typeName);
        }
    }
}
