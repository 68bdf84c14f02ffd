/*
 * Reads and writes named values under Software\IxmeRio in the current user's registry hive.
 */
using Microsoft.Win32;

namespace Util
{
    class RegistryHelper
    {
        public object GetValue(string name)
        {
            // OpenSubKey returns null when the key is absent, so GetValue then gives null instead
            // of throwing.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\IxmeRio"))
                return key?.GetValue(name);
        }

        public void SetValue(string name, object value)
        {
            // CreateSubKey opens the key, or creates it if missing, for writing.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\IxmeRio"))
                key.SetValue(name, value);
        }
    }
}
