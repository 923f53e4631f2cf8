/*
 * Windows Installer custom action that reports this machine's release to the server, failing the
 * action when that report fails.
 */
using Microsoft.Deployment.WindowsInstaller;
using QuataRa;

namespace CustomActions
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult NotifyOnRelease(Session session)
        {
            session.Log("Informing the server on releasing.");
            return (ServerUtils.NotifyServerOnRelease()) ? ActionResult.Success : ActionResult.Failure;
        }
    }
}
