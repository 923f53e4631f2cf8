using System;
using System.Diagnostics;

namespace QuataRa
{
    public static class Shell
    {
        /// <summary>
        /// Opens a URL or file with the user's default program. Mono's shell execute never reaches
        /// xdg-open (Process.Start throws Win32Exception), so on Unix xdg-open is started itself.
        /// </summary>
        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + target + "\"");
            else
                Process.Start(target);
        }
    }
}
