using System;
using System.IO;
using Jalmebex.PhonoWriter.Core.Services.Log;
using Xunit;

namespace PhonoWriter.Tests
{
    public class LogTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Log_WritesLines_AndDebugOnlyWhenActivated()
        {
            // The logs subfolder does not exist yet, so the service must create it.
            var file = Path.Combine(_folder, "logs", "test.log");
            var service = new LogService(file, sizeLimit: 1);
            var log = new Log(service, "Tests");

            log.Debug("hidden {0}", 1);
            log.Info("shown {0}", 2);
            // Braces with no arguments are written as they stand rather than read as a format.
            log.Fatal("{not a format}");
            // Debug lines are written only once Mode is ALL.
            service.Mode = LogModes.ALL;
            log.Debug("debug {0}", 3);
            service.Dispose();

            var text = File.ReadAllText(file);
            Assert.DoesNotContain("hidden", text);
            Assert.Contains("[INFO] Tests - shown 2", text);
            Assert.Contains("[FATAL] Tests - {not a format}", text);
            Assert.Contains("[DEBUG] Tests - debug 3", text);
        }

        [Fact]
        public void Log_StaysWithinItsSizeLimit()
        {
            var file = Path.Combine(_folder, "test.log");
            var service = new LogService(file, sizeLimit: 1);
            var log = new Log(service, "Tests");

            // 1500 lines of over 1000 characters each is about 1.5 MB, which is more than the 1 MB
            // the assert allows. The file must drop old lines and still hold the last one.
            for (int i = 0; i < 1500; i++)
                log.Info("line {0} {1}", i, new string('x', 1000));
            service.Dispose();

            Assert.InRange(new FileInfo(file).Length, 1, 1024 * 1024);
            Assert.Contains("line 1499 ", File.ReadAllText(file));
        }
    }
}
