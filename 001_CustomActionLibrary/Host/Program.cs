using System.Collections;
using System.Configuration.Install;
using CustomActionLibrary;

namespace CustomActionHost
{
    // Does the installer's part: Install with "targetDir=..." and "appDir=..." in Context.Parameters.
    public static class Program
    {
        public static void Main(string[] args)
        {
            var installer = new Installer1();
            installer.Context = new InstallContext(null, args);
            installer.Install(new Hashtable());
        }
    }
}
