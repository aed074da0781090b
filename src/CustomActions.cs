using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Cryptography;

namespace ActionInstallWInRM
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult InstallWInRM(Session session)
        {
            // Any exception from the copy, including a missing registry entry, is turned into
            // Failure, so setup sees the error instead of crashing.
            try
            {
                //copy the pfx file to the current user\desktop folder
                CopyPFXCertificatetoDesktop();
            }
            catch (Exception)
            {
                return ActionResult.Failure;
            }
            return ActionResult.Success;
        }
        public static void CopyPFXCertificatetoDesktop()
        {
            // A missing key leaves rkApp null and a missing APPDIR value makes GetValue return
            // null; either way the next line throws, which surfaces as Failure.
            using (RegistryKey rkApp = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Fenlevo"))
            {
                var source = Path.Combine(rkApp.GetValue("APPDIR").ToString(), "Certs\\EESMVeeamCertificate.pfx");
                //check source pfx file exist
                if (File.Exists(source))
                {
                    // Desktop resolves for the account running this action, so the file goes
                    // wherever that user's desktop is.
                    string destination = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "ForestSafeVeeam.pfx");
                    //copy the file to the current user's destop folder and overwrite if it already exist
                    File.Copy(source, destination, true);
                }
            }
        }
    }
}
