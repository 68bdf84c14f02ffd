/*
 * Tests the date-manipulation check by writing a value into both the user setting and the registry
 * value it reads, then calling the check. Dispose puts back the registry value saved at
 * construction, or "none" if there was none.
 */
using System;
using PxLicense;
using Util;
using Util.Helpers;
using Xunit;

public class UtilTests : IDisposable
{
    private readonly RegistryHelper registry = new RegistryHelper();
    /// <summary>
    /// Read before any test writes, so Dispose can restore the real value; xUnit builds a new
    /// instance for each test.
    /// </summary>
    private readonly object savedRegistryDate = new RegistryHelper().GetValue("LastExecDateS") ?? "none";

    public void Dispose() => registry.SetValue("LastExecDateS", savedRegistryDate);

    /// <summary>
    /// Both stores are set before the check runs, so it reads exactly these two values.
    /// </summary>
    private bool Check(string settingsDate, string registryDate)
    {
        PxlSettings.Default.LastExecDateS = settingsDate;
        registry.SetValue("LastExecDateS", registryDate);
        return PxLicense.Util.WasDateManipulated();
    }

    /// <summary>
    /// Negative days give a past date and positive days a future one, encrypted the same way as the
    /// stored values.
    /// </summary>
    private static string EncryptedDate(int days) => StringEncryptor.EncryptWithInternalKey(DateTime.Now.AddDays(days).ToString());

    [Fact]
    public void FirstRunOrPastDateGivesFalseAndStoresCurrentDate()
    {
        Assert.False(Check("none", EncryptedDate(-1)));
        // Reload rereads the persisted settings, so the assertion sees what was saved and not the
        // value Check assigned in memory.
        PxlSettings.Default.Reload();
        // The one-minute window allows for the time that has passed since the check ran.
        foreach (object stored in new[] { PxlSettings.Default.LastExecDateS, registry.GetValue("LastExecDateS") })
            Assert.True(DateTime.Parse(StringEncryptor.DecryptWithInternalKey((string)stored)) > DateTime.Now.AddMinutes(-1));
    }

    [Fact]
    public void FutureDateInSettingsOrRegistryGivesTrue()
    {
        Assert.True(Check(EncryptedDate(1), EncryptedDate(-1)));
        Assert.True(Check(EncryptedDate(-1), EncryptedDate(1)));
    }

    [Fact]
    public void UnreadableStoredDateGivesFalse()
    {
        Assert.False(Check("unreadable", EncryptedDate(1)));
    }
}
