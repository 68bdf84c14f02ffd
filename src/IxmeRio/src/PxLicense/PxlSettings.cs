/*
 * Keeps the per-user last-run date through .NET application settings, shared through one Default
 * instance.
 */
using System.Configuration;

namespace PxLicense
{
    sealed class PxlSettings : ApplicationSettingsBase
    {
        public static PxlSettings Default { get; } = new PxlSettings();

        /// <summary>
        /// UserScopedSetting makes the value writable and saved per user; "none" means no date is
        /// stored yet.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("none")]
        public string LastExecDateS
        {
            get { return (string)this["LastExecDateS"]; }
            set { this["LastExecDateS"] = value; }
        }
    }
}
