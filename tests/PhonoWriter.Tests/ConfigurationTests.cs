using System;
using System.IO;
using System.Xml.Linq;
using Jalmebex.PhonoWriter.Client;
using Xunit;

namespace PhonoWriter.Tests
{
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance and therefore its own file name, so tests never share
        /// settings.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            // The missing-file test never writes the file, and File.Delete does not throw for a
            // file that does not exist.
            File.Delete(_file);
        }

        [Fact]
        public void Open_MissingFile_GivesDefaults()
        {
            var configuration = Configuration.Open(_file);

            Assert.Equal(1, configuration.Language);
            Assert.Equal(1, configuration.InterfaceLanguage);
            Assert.True(configuration.ShowEditor);
            Assert.Equal(string.Empty, configuration.Version);
            // Opening a missing file gives defaults without creating the file.
            Assert.False(File.Exists(_file));
        }

        [Fact]
        public void Save_ThenOpen_GivesBackValues_AndRaisesChanged()
        {
            var configuration = Configuration.Open(_file);
            var raised = 0;
            configuration.ConfigurationChanged += (sender, e) => raised++;
            configuration.Language = 3;
            configuration.Font = "Verdana";
            configuration.ClassicPredictionsNumber = 5;
            configuration.ShowEditor = false;
            configuration.Version = "1.2.3.4";

            configuration.Save();
            var reopened = Configuration.Open(_file);

            // Five property changes followed by one Save must raise ConfigurationChanged exactly
            // once.
            Assert.Equal(1, raised);
            Assert.Equal(3, reopened.Language);
            Assert.Equal("Verdana", reopened.Font);
            Assert.Equal(5, reopened.ClassicPredictionsNumber);
            Assert.False(reopened.ShowEditor);
            // Version is read from the saved XML itself, as a Version element under the root.
            Assert.Equal("1.2.3.4", XDocument.Load(_file).Root.Element("Version").Value);
        }
    }
}
