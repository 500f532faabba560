using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Welronia.Apps.BTgl.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
		/// <summary>
		/// Changing this key makes previously stored addresses unreachable.
		/// </summary>
		private const string SavedEmailKey = "saved_email";
        private static readonly string SavedEmailDefault = string.Empty;

        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static string SavedEmail
        {
            // Returns an empty string until an address has been stored.
            get { return AppSettings.GetValueOrDefault(SavedEmailKey, SavedEmailDefault); }
            set { AppSettings.AddOrUpdateValue(SavedEmailKey, value); }
        }
	}
}
