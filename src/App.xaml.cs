/*
 * Lets only one launcher run at a time: startup claims a named mutex and, if another process
 * already holds it, shows a notice and shuts down.
 */
using System.Windows;
using System.Threading;

namespace launcher_en
{
    public partial class App : Application
    {
        /// <summary>
        /// Static, so ownership lasts the whole process.
        /// </summary>
        private static Mutex mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            bool createdNew;
            mutex = new Mutex(true, "MyUniqueLauncherMutexName", out createdNew);

            if (!createdNew)
            {
                MessageBox.Show("The launcher is already running.", "Launcher",
                                MessageBoxButton.OK, MessageBoxImage.Information);
                Application.Current.Shutdown();
                return;
            }

            base.OnStartup(e);
        }
    }
}
