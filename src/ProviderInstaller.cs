/*
 * Hooks the provider into installer runs: Commit registers the executing assembly as a COM server,
 * and Rollback and Uninstall unregister it, each after the base installer's own step.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Configuration.Install;
using System.ComponentModel;
using ORiN2.ManagedCaoProvBase;


namespace CaoProv.GeoCoordinateWatcher
{
    [RunInstaller(true)]
    public class ProviderInstaller : Installer
    {

        public override void Commit(System.Collections.IDictionary stateSaver)
        {
            // The base commit runs first, so COM registration happens only after it has returned
            // without throwing.
            base.Commit(stateSaver);

            // COMサーバへの自己登録
            CaoManagedProvControllerBase.RegisterComServer(Assembly.GetExecutingAssembly());
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            // Unregistration follows the base rollback, undoing the registration that Commit may
            // have made.
            base.Rollback(savedState);

            // COMサーバの登録解除
            CaoManagedProvControllerBase.UnregisterComServer(Assembly.GetExecutingAssembly());
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);

            // COMサーバの登録解除
            CaoManagedProvControllerBase.UnregisterComServer(Assembly.GetExecutingAssembly());
        }

    }
}
