/*
 * Tests the installer custom action against the real registry and disk: each test writes or
 * deletes the APPDIR value, may plant a certificate in a fresh temp folder, then checks the
 * action's result and the desktop copy.
 */
using ActionInstallWInRM;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.IO;
using Xunit;

public class CustomActionsTests
{
    const string Key = @"SOFTWARE\Wow6432Node\Fenlevo";
    static readonly string Copy = Path.Combine(Directory.CreateDirectory(
        Environment.GetFolderPath(Environment.SpecialFolder.Desktop)).FullName, "ForestSafeVeeam.pfx");

    static ActionResult InstallFrom(string certificate)
    {
        // A new GUID-named folder per call stops one test's certificate from reaching another.
        var dir = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid());
        if (certificate != null)
            File.WriteAllText(dir.CreateSubdirectory("Certs").FullName + "/EESMVeeamCertificate.pfx", certificate);
        Registry.LocalMachine.CreateSubKey(Key).SetValue("APPDIR", dir.FullName);
        return CustomActions.InstallWInRM(null);
    }

    [Fact]
    public void CopiesCertificateOverOlderOne()
    {
        // Seeding an old file shows the copy overwrites an existing one.
        File.WriteAllText(Copy, "old");
        Assert.Equal(ActionResult.Success, InstallFrom("new"));
        Assert.Equal("new", File.ReadAllText(Copy));
    }

    [Fact]
    public void NoCertificateCopiesNothing()
    {
        File.Delete(Copy);
        Assert.Equal(ActionResult.Success, InstallFrom(null));
        Assert.False(File.Exists(Copy));
    }

    [Fact]
    public void NoKeyFails()
    {
        // Passing false lets this pass when the key is already absent.
        Registry.LocalMachine.DeleteSubKeyTree(Key, false);
        Assert.Equal(ActionResult.Failure, CustomActions.InstallWInRM(null));
    }
}
