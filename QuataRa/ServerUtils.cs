/*
 * Client side of the analysis server API; every request URL comes from the nested ServerOperations
 * path table, joined to a base address. Identity calls post the GUID and device id and report only
 * whether the server answered 200. GetClientInfo reads the account by device id. Analysis work
 * runs in order: UploadXML zips and sends a file, then hands the server's dirname to a callback.
 * That dirname then drives the state and progress polling, the wizard URL and the downloads. Most
 * calls catch errors and return false, null or an empty string, but DownloadFile lets them
 * through.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.IO.Compression;
using System.Net.Http;
using System.Web.Script.Serialization;

namespace QuataRa
{
    /// <summary>
    /// DataContractJsonSerializer carries enums as their numbers, so reordering members changes how
    /// the server's values map.
    /// </summary>
    public enum AnalysisState
    {
        INITIALIZED,
        FILE_UPLOADED,
        RUNNING,
        SUCCESSED,
        FAILED
    }

    public enum AnalysisType
    {
        ZENTANIX_ANALYSIS,
        NETWORK_ANALYSIS,
    }

    public class ServerUtils
    {
        private static class ServerOperations
        {
            /// <summary>
            /// Each member needs a path in operationDict, or getUrl throws KeyNotFoundException for
            /// it.
            /// </summary>
            internal enum Operation
            {
                CLIENT_LINK,
                CLIENT_UNLINK,
                CLIENT_ZENTANIX_GO,
                GET_CLIENT_INFO,
                UPLOAD_XML,
                GET_ANALYSIS_STATE,
                GET_ANALYSIS_PROGRESS,
                OPEN_ANALYSIS_WIZARD,
            };

            /// <summary>
            /// Read once, when the class is first used, so setting ZENTANIX_SERVER later in the
            /// process has no effect. The builders add a slash after it.
            /// </summary>
            private static string serverBaseAddress = Environment.GetEnvironmentVariable("ZENTANIX_SERVER") ?? "https://analysis.vendor.example";
            private static Dictionary<Operation, string> operationDict = new Dictionary<Operation, string>()
            {
                [Operation.CLIENT_LINK] = "client/api/link/",
                [Operation.CLIENT_UNLINK] = "client/api/unlink/",
                [Operation.GET_CLIENT_INFO] = "client/api/get_info/",
                [Operation.CLIENT_ZENTANIX_GO] = "client/api/operation/zentanix_go/",
                [Operation.UPLOAD_XML] = "ZENTANIX/raw_upload/",
                [Operation.GET_ANALYSIS_STATE] = "ZENTANIX/get_analysis_state/",
                [Operation.GET_ANALYSIS_PROGRESS] = "ZENTANIX/get_analysis_progress/",
                [Operation.OPEN_ANALYSIS_WIZARD] = "ZENTANIX/"
            };

            internal static string getUrl(Operation op, string parameter = "")
            {
                // A non-empty parameter gets a trailing slash, e.g. "abc" gives
                // ".../ZENTANIX/get_analysis_state/abc/".
                if ("" != parameter)
                {
                    parameter += "/";
                }
                return serverBaseAddress + "/" + operationDict[op] + parameter;
            }

            /// <summary>
            /// Appends the pairs as an unencoded query string; for the single pair device_id=abc it
            /// gives base + "/client/api/get_info/?device_id=abc".
            /// </summary>
            internal static string getUrlWithParameters(Operation op, NameValueCollection collection) {
                string parameters = "?";
                bool first = true;
                foreach(string key in collection) {
                    if (!first) {
                        parameters += ",";
                    }
                    parameters += key + "=" + collection[key];
                }

                return serverBaseAddress + "/" + operationDict[op] + parameters;
            }

            /// <summary>
            /// Joins with no separator, so uri must start with "/".
            /// </summary>
            internal static string getUrlCustomUri(string uri)
            {
                return serverBaseAddress + uri;
            }
        }

        /// Link GUID, send relevant data and get relevant info
        private static bool postIDs(ServerOperations.Operation operation, string guid = null)
        {
			bool result = false;

			var values = new NameValueCollection();
			try
			{

				// A null guid falls back to the stored one, which is itself null when none was
				// saved.
				if (guid == null) {
					values["guid"] = IDUtils.GetStoredGUID();
				} else {
					values["guid"] = guid;
				}
				values["device_id"] = IDUtils.GetDeviceId();
				using (WebClient client = new WebClient()) {
					string url = ServerOperations.getUrl(operation);
					// UploadValues blocks until the server answers and throws WebException for
					// error statuses; the catch below turns that into false.
					byte[] responseBytes = client.UploadValues(url, "POST", values);
					// Reads a private WebClient field to get the status code: "m_WebResponse" on .NET
					// Framework, "_webResponse" on Mono.
					FieldInfo field = client.GetType().GetField("m_WebResponse", BindingFlags.Instance | BindingFlags.NonPublic)
						?? client.GetType().GetField("_webResponse", BindingFlags.Instance | BindingFlags.NonPublic);
					string response = Encoding.UTF8.GetString(responseBytes);
					// If neither private field exists, the status can't be read and the result
					// stays false even when the post went through.
					if (field != null)
					{
						HttpWebResponse webResponse = field.GetValue(client) as HttpWebResponse;
						if (HttpStatusCode.OK == webResponse.StatusCode) {
							result = true;
						}
					}
				}
			} catch (Exception ex)
			{
				// Any failure, including no network or a missing response object, is written to
				// the console and reported as false.
				Console.WriteLine(ex);
				result = false;
			}
			return result;
        }

        public static bool LinkGUID(string guid)
        {
            return postIDs(ServerOperations.Operation.CLIENT_LINK, guid);
        }	

        /// Get client info
        public static Client GetClientInfo()
        {
            Client clientInfo = null;
            try
            {
                using (WebClient client = new WebClient()) {
                    var collectionNameValue = new NameValueCollection {["device_id"] = IDUtils.GetDeviceId()};
                    string url = ServerOperations.getUrlWithParameters(ServerOperations.Operation.GET_CLIENT_INFO, collectionNameValue);
                    MemoryStream ms = new MemoryStream(client.DownloadData(url));
                    // Dates are read as day-only "yyyy-MM-dd", which covers expiration_date;
                    // install_time is a string and goes through its own setter.
                    DataContractJsonSerializer dcson = new DataContractJsonSerializer(typeof(Client), new DataContractJsonSerializerSettings() { DateTimeFormat = new DateTimeFormat("yyyy-MM-dd") });
                    clientInfo = (Client)dcson.ReadObject(ms);
                }
            } catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            
            // Null when the request or parsing failed; ZENTANIXState treats that as offline.
            return clientInfo;
        }

        /// <summary>
        /// Sends the stored GUID rather than one passed in.
        /// </summary>
        public static bool NotifyServerOnRelease() {
            return postIDs(ServerOperations.Operation.CLIENT_UNLINK);
        }
        
        public static bool NotifyOperationZentanixGo()
        {
            return postIDs(ServerOperations.Operation.CLIENT_ZENTANIX_GO);
        }

        /// Upload XML file
        public static void UploadXML(string filePath, Action<int> progressChange, Action<bool, string, string, string> finishedHandler) {

            // remove any old files in path
            string outputFileFullPath = filePath + ".zip";
            // The archive goes beside the source file as name.zip. Any earlier archive is deleted
            // because ZipArchiveMode.Create fails on an existing file.
            if (File.Exists(outputFileFullPath))
            {
                File.Delete(outputFileFullPath);
            }

            // make an archive of the provided file
            using (ZipArchive zip = ZipFile.Open(outputFileFullPath, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
            }

            // Ready to upload packages!
            using (WebClient client = new WebClient()) {
                string url = ServerOperations.getUrl(ServerOperations.Operation.UPLOAD_XML,
                    IDUtils.GetDeviceId());

                // Handlers are attached before the upload starts. The returned task is not
                // awaited, so they can run after UploadXML has returned.
                client.UploadProgressChanged +=
                    delegate (object sender, UploadProgressChangedEventArgs args) { UploadProgressChangedHandler(sender, args, progressChange); };
                client.UploadFileCompleted +=
                    delegate (object sender, UploadFileCompletedEventArgs args) { UploadCompletedHandler(args, finishedHandler); };

                // Should be able to notify on progress.
                client.UploadFileTaskAsync(url, outputFileFullPath);
            }
        }

        private static void UploadProgressChangedHandler(object sender, UploadProgressChangedEventArgs e, Action<int> progressHandler)
        {
            progressHandler(e.ProgressPercentage);
        }

        /// <summary>
        /// On each path that returns normally, calls the handler once with (succeeded, dirName,
        /// error, resolveLink); fields that don't apply stay empty strings.
        /// </summary>
        private static void UploadCompletedHandler(UploadFileCompletedEventArgs e, Action<bool, string, string, string> finishedHander)
        {
            string error = "";
            string resolveLink = "";
            string dirName = "";
            bool uploadSucceeded = false;

            // e.Result is read only after this check, since reading it on a failed or cancelled
            // upload throws.
            if (e.Error != null || e.Cancelled) {
                error = e.Error != null ? e.Error.Message : "Upload cancelled.";
                finishedHander(uploadSucceeded, dirName, error, resolveLink);
                return;
            }

            var serializer = new JavaScriptSerializer();
            var results = serializer.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(e.Result));

            // The server's JSON reports failure with an "error" message and an optional
            // "resolve_link". Success carries "dirname", which later calls use to poll the
            // analysis.
            if (results.ContainsKey("error")) {
                error = (string)results["error"];

                if (results.ContainsKey("resolve_link")) {
                    resolveLink = (string)results["resolve_link"];
                }
            } else {
                dirName = (string)results["dirname"];
                uploadSucceeded = true;
            }

            finishedHander(uploadSucceeded, dirName, error, resolveLink);
        }

        /// Retrieve status of uploaded analysis
        public static AnalysisExecution GetAnalysisExecution(string dirName) {
			AnalysisExecution executionInfo = null;
			try {
                using (WebClient client = new WebClient()) {
                    string url = ServerOperations.getUrl(ServerOperations.Operation.GET_ANALYSIS_STATE, dirName);
                    MemoryStream ms = new MemoryStream(client.DownloadData(url));
                    // Timestamps must match this UTC pattern with six fractional digits; any other
                    // form makes ReadObject throw, which yields null.
                    DataContractJsonSerializer dcson = new DataContractJsonSerializer(typeof(AnalysisExecution), new DataContractJsonSerializerSettings() { DateTimeFormat = new DateTimeFormat("yyyy-MM-ddTHH:mm:ss.ffffffZ") });
                    executionInfo = (AnalysisExecution)dcson.ReadObject(ms);
                }
			} catch (Exception ex)
			{
				Console.WriteLine(ex);
			}
			return executionInfo;
        }

        /// <summary>
        /// Blocks on the async call and returns the raw body; any failure, including a non-success
        /// status, gives an empty string.
        /// </summary>
        public static string GetAnalysisProgress(string dirName)
		{
			using HttpClient client = new HttpClient();
			string result = "";
			string url = ServerOperations.getUrl(ServerOperations.Operation.GET_ANALYSIS_PROGRESS, dirName);
			try {
				result = client.GetStringAsync(url).Result;
			}
			catch
			{
				result = "";
			}
            return result;
        }

        /// <summary>
        /// Only builds the wizard address; no request is made.
        /// </summary>
        public static string GetWizardURL(string dirName)
        {
            return ServerOperations.getUrl(ServerOperations.Operation.OPEN_ANALYSIS_WIZARD, dirName);
        }

        /// <summary>
        /// Saves to outputDirPath/filename, replacing an existing file, and returns that path.
        /// Errors are not caught here and reach the caller.
        /// </summary>
        public static string DownloadFile(string uri, string outputDirPath, string filename)
        {
			var fileURL = ServerOperations.getUrlCustomUri(uri);
			var resultFilePath = Path.Combine(outputDirPath, filename);

			using (WebClient client = new WebClient()) {
				client.DownloadFile(fileURL, resultFilePath);
			}

			return resultFilePath;
        }
    }
}
