using Microsoft.Win32;

namespace Logo.Services
{
    /// <summary>
    /// Reads and writes the program's settings under HKEY_CURRENT_USER\Software\{company}\Logo.
    /// (Under Mono the current-user registry lives in the home folder.)
    /// </summary>
    public class RegistryServices
    {
        private string key_name;

        public RegistryServices(string company)
        {
            key_name = @"Software\" + company + @"\Logo";
        }

        /// <summary>
        /// Returns the stored value, or null when there is none.
        /// </summary>
        public object GetValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(key_name))
            {
                return (key == null) ? null : key.GetValue(name);
            }
        }

        public void SetValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(key_name))
            {
                key.SetValue(name, value);
            }
        }
    }
}
