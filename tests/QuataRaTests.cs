/*
 * Calls the QuataRa ServerUtils, IDUtils, Client and installer custom-action code directly against
 * the test server, with no host window. The constructor only forces TestServer to start, so
 * ZENTANIX_SERVER is set before any call. ProjectXml is the project shared with AddInHost, which
 * renames "Bridge" before opening it. Upload wraps the callback-based UploadXML in a task so tests
 * can await its four results.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Deployment.WindowsInstaller;
using QuataRa;
using Xunit;

namespace Zentanix.Tests
{
    public class QuataRaTests
    {
        public QuataRaTests()
        {
            Assert.NotNull(TestServer.Server);
        }

        /// <summary>
        /// Two summary tasks (0 and 1) and two work tasks. The Critical values 1, 1, 0 for tasks 1
        /// to 3 match the flags in the analysis result below.
        /// </summary>
        internal const string ProjectXml = "<Project xmlns=\"http://schemas.microsoft.com/project\"><Name>Bridge</Name><Tasks>" +
            "<Task><UID>0</UID><ID>0</ID><Name>Bridge</Name><Summary>1</Summary></Task>" +
            "<Task><UID>1</UID><ID>1</ID><Name>Phase</Name><Summary>1</Summary><Critical>1</Critical></Task>" +
            "<Task><UID>2</UID><ID>2</ID><Name>Design</Name><Critical>1</Critical></Task>" +
            "<Task><UID>3</UID><ID>3</ID><Name>Paint</Name><Critical>0</Critical></Task></Tasks></Project>";

        /// <summary>
        /// The tuple holds success, folder name, error text and link, in the callback's order.
        /// Progress reports are ignored.
        /// </summary>
        private static Task<Tuple<bool, string, string, string>> Upload(string content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, content);
            var done = new TaskCompletionSource<Tuple<bool, string, string, string>>();
            ServerUtils.UploadXML(path, percentage => { }, (ok, dir, error, link) => done.SetResult(Tuple.Create(ok, dir, error, link)));
            return done.Task;
        }

        [Fact]
        public void GetClientInfoReadsTheRefusedLicence()
        {
            Client client = ServerUtils.GetClientInfo();
            Assert.False(client.premium);
            Assert.True(client.expired);
            Assert.True(client.daysLeftInTrial <= 0);
            // Compared against today's date in the current culture's default string format.
            Assert.Equal(DateTime.Today.ToString(), client.install_time);
        }

        [Fact]
        public void LinkGUIDIsRefusedAndReleaseIsNotified()
        {
            Assert.False(ServerUtils.LinkGUID(Guid.NewGuid().ToString()));
            Assert.True(ServerUtils.NotifyServerOnRelease());
            // Succeeds while the server is up; the offline test below expects Failure.
            Assert.Equal(ActionResult.Success, CustomActions.CustomActions.NotifyOnRelease(new Session()));
        }

        [Fact]
        public async Task UploadedProjectIsAnalysedAndDownloaded()
        {
            var result = await Upload(ProjectXml);
            // The error text serves as the assertion message.
            Assert.True(result.Item1, result.Item3);
            AnalysisExecution execution = ServerUtils.GetAnalysisExecution(result.Item2);
            Assert.Equal(AnalysisState.SUCCESSED, execution.state);
            Assert.Equal(result.Item2, execution.dirname.ToString());

            string file = ServerUtils.DownloadFile(execution.zentanix_file_url, Path.GetTempPath(), "analysis.zentanix");
            // The name stays "Bridge" because this upload is not renamed, and non-critical task 3
            // gets flag 0.
            Assert.Equal(new[] { "Bridge", "3,9,1", "1,ZENTANIX-CRITICAL,1", "2,ZENTANIX-CRITICAL,1", "3,ZENTANIX-OK,0" }, File.ReadAllLines(file));

            Assert.Equal("100%", ServerUtils.GetAnalysisProgress(result.Item2));
            Assert.Contains("Design", new WebClient().DownloadString(ServerUtils.GetWizardURL(result.Item2)));
            // An unknown folder name gives empty progress and a null execution.
            Assert.Equal("", ServerUtils.GetAnalysisProgress(Guid.NewGuid().ToString()));
            Assert.Null(ServerUtils.GetAnalysisExecution(Guid.NewGuid().ToString()));
        }

        [Fact]
        public async Task RejectedUploadReachesTheFinishedHandler()
        {
            var result = await Upload("not a project");
            Assert.False(result.Item1);
            Assert.Equal("", result.Item2);
            Assert.StartsWith("The upload is not a zipped Microsoft Project XML file", result.Item3);
            Assert.Equal(TestServer.Server.BaseAddress + "/", result.Item4);
        }

        [Fact]
        public void StoredGUIDReadsBack()
        {
            // The stored value persists after this test.
            IDUtils.StoreGUID("key-1234");
            Assert.Equal("key-1234", IDUtils.GetStoredGUID());
        }

        [Fact]
        public void TrialDaysRoundUpAndWarnInTheLastTwoWeeks()
        {
            // 1.2 days rounds up to 2. Anything within 14 days warns, 14.5 days does not, and a
            // past date warns too.
            var client = new Client { expiration_date = DateTime.Now.AddDays(1.2) };
            Assert.Equal(2, client.daysLeftInTrial);
            Assert.True(client.licenseAboutToExpire);
            client.expiration_date = DateTime.Now.AddDays(14.5);
            Assert.False(client.licenseAboutToExpire);
            client.expiration_date = DateTime.Now.AddDays(-3);
            Assert.True(client.licenseAboutToExpire);
        }

        [Fact]
        public void WithoutServerTheStateIsOfflineAndReleaseFails()
        {
            TestServer.Down(() =>
            {
                Assert.False(new ZENTANIXState().Online);
                Assert.Equal(ActionResult.Failure, CustomActions.CustomActions.NotifyOnRelease(new Session()));
            });
        }
    }
}
