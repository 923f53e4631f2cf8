// Stand-in for Windows Installer and its managed API (Microsoft.Deployment.WindowsInstaller), which
// can't be had here: the members CustomActions.cs uses, and a program that does the installer's part.
// Usage: mono Microsoft.Deployment.WindowsInstaller.exe <custom action assembly> <method name>
using System;
using System.Linq;
using System.Reflection;

namespace Microsoft.Deployment.WindowsInstaller
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    public enum ActionResult
    {
        Success,
        UserExit,
        Failure,
        Suspend,
        SkipRemainingActions,
        NotExecuted
    }

    public class Session
    {
        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }
    }

    public static class Installer
    {
        public static int Main(string[] args)
        {
            MethodInfo action = Assembly.LoadFrom(args[0]).GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Single(m => m.Name == args[1] && m.IsDefined(typeof(CustomActionAttribute)));
            var result = (ActionResult)action.Invoke(null, new object[] { new Session() });
            Console.WriteLine(result);
            return result == ActionResult.Success ? 0 : 1;
        }
    }
}
