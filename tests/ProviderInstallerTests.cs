/*
 * Runs the installer's Install and Commit, then checks the ProgID and CLSID keys under
 * HKEY_CLASSES_ROOT. It then runs Uninstall with the same state and checks that both keys are
 * gone.
 */
using System.Collections;
using Microsoft.Win32;
using Xunit;

namespace CaoProv.GeoCoordinateWatcher.Tests
{
    /// <summary>
    /// Runs the installer steps as installutil does, against the registry that Mono keeps.
    /// </summary>
    public class ProviderInstallerTests
    {
        [Fact]
        public void CommitRegistersTheControllerAndUninstallRemovesIt()
        {
            // The "B" format puts the GUID in braces. The stub registration writes it in upper
            // case, so the comparison below ignores case.
            string clsid = typeof(CaoManagedProvController).GUID.ToString("B");
            string clsidKeyName = @"CLSID\" + clsid;
            ProviderInstaller installer = new ProviderInstaller();
            // One Hashtable is passed to Install, Commit and Uninstall, as installutil passes
            // saved state between the steps.
            Hashtable state = new Hashtable();
            installer.Install(state);
            installer.Commit(state);

            using (RegistryKey progIdKey = Registry.ClassesRoot.OpenSubKey(CaoManagedProvController.PROG_ID + @"\CLSID"))
            {
                Assert.Equal(clsid, (string)progIdKey.GetValue(""), ignoreCase: true);
            }
            using (RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(clsidKeyName))
            {
                Assert.Equal(CaoManagedProvController.PROVIDER_NAME, clsidKey.GetValue(""));
                Assert.Equal(CaoManagedProvController.PROG_ID, clsidKey.OpenSubKey("ProgID").GetValue(""));
                Assert.Equal(typeof(CaoManagedProvController).Assembly.Location, clsidKey.OpenSubKey("LocalServer32").GetValue(""));
            }

            installer.Uninstall(state);
            // The whole ProgID key is expected to go, not only its CLSID subkey.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(CaoManagedProvController.PROG_ID));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(clsidKeyName));
        }
    }
}
