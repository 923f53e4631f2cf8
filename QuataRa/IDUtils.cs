/*
 * Static helpers for this machine's identity and support details. They manage a per-user
 * application-data folder, created on demand, with per-project subfolders and a stored GUID file
 * inside it. They also build a hardware-based device id. Support address and pricing page are
 * picked from the client's is_israeli flag.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace QuataRa
{
    public class IDUtils
    {
        private static string GetApplicationDirectory()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appDataDirName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        /// Returns the named subfolder of the application folder, creating either folder if it is
        /// absent.
        /// </summary>
        public static string GetAppicationProjectDirectory(String ZENTANIXLocalId)
        {
            var path = Path.Combine(GetApplicationDirectory(), ZENTANIXLocalId);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

		public static string getSupportEmailByLocale(Client client)
		{
			string returnEmail;
			if (client.is_israeli.GetValueOrDefault(false)) // in case is_israeli is null return the default email address
			{
				returnEmail = "info@il.vendor.example";
			}
			else // the client is not Israeli
			{
				returnEmail = "info@vendor.example";
			}
			return returnEmail;
		}

        private static string appDataDirName = @"ZENTANIXAddInDir\";
        private static string guidFileName = "UserID";

        private static string GetGUIDFilePath()
        {
            return Path.Combine(GetApplicationDirectory(), guidFileName);
        }

        /// <summary>
        /// Here a null is_israeli defaults to true, so it opens the second page. In
        /// getSupportEmailByLocale, null picks the non-Israeli address instead.
        /// </summary>
        public static void GetPricingByLocale(Client client)
        {
                    if (!client.is_israeli.GetValueOrDefault(true))
                    {
                        Shell.Open("http://www.vendor.example/PricelistApp.asp");
                    }
                    else
                    {
                        Shell.Open("https://il.vendor.example/pricing/");
                    }
        }

        /// <summary>
        /// Builds the id sent to the server from the system UUID, machine name, processor id and
        /// motherboard serial number.
        /// </summary>
        internal static string GetDeviceId() {
            return new DeviceId.DeviceIdBuilder()
                 .AddSystemUUID()
                 .AddMachineName()
                 .AddProcessorId()
                 .AddMotherboardSerialNumber()
                 .ToString();
        }

        /// <summary>
        /// Writes the GUID as Base64 of its ASCII bytes, replacing any earlier file; GetStoredGUID
        /// reverses this encoding.
        /// </summary>
        public static void StoreGUID(string guid)
        {

            string base64Guid = System.Convert.ToBase64String(
                System.Text.Encoding.ASCII.GetBytes(guid)
            );
            System.IO.File.WriteAllText(GetGUIDFilePath(), base64Guid);
        }

        /// <summary>
        /// Returns null when no GUID file exists. Other read errors and non-Base64 content throw to
        /// the caller.
        /// </summary>
        public static string GetStoredGUID()
        {
            string base64Guid;
            try
            {
                base64Guid = File.ReadAllText(GetGUIDFilePath());
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            var guidBytes = System.Convert.FromBase64String(base64Guid);
            return System.Text.Encoding.ASCII.GetString(guidBytes);
        }
    }
}
