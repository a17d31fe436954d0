using System;

namespace CaoProv.GeoCoordinateWatcher.Example
{
    /// <summary>
    /// Plays the CAO engine's part, which is not on this machine: connects the controller, lists
    /// its variables, reads each variable named on the command line and releases the controller.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            CaoManagedProvController controller = new CaoManagedProvController();
            try
            {
                // エンジンと同じく、コントローラ名と空のオプションで接続する
                controller.Connect("GeoCoordinateWatcher", "");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                controller.Dispose();
                return 1;
            }

            Console.WriteLine("VariableNames: {0}", string.Join(", ", (string[])controller.get_VariableNames("")));
            foreach (string name in args)
            {
                try
                {
                    Console.WriteLine("{0} = {1}", name, controller.AddVariable(name, "").Value);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0}: {1}", name, ex.Message);
                }
            }

            controller.Disconnect();
            controller.Dispose();
            return 0;
        }
    }
}
