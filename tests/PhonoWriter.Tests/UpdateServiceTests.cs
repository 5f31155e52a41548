using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Database;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Jalmebex.PhonoWriter.Core.Exceptions;
using Jalmebex.PhonoWriter.Core.Services;
using Jalmebex.PhonoWriter.Core.Services.Log;
using Jalmebex.PhonoWriter.Core.Utils;
using PhonoWriterServer;
using Xunit;

namespace PhonoWriter.Tests
{
    /// <summary>
    /// Update check, picture search (against the stand-in server on a free local port) and database migration.
    /// </summary>
    public class UpdateServiceTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, which Dispose removes with everything in it.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly LogService _logService;
        private readonly StandInServer _server;

        public UpdateServiceTests()
        {
            var pictures = Directory.CreateDirectory(Path.Combine(_folder, "pictures")).FullName;
            Directory.CreateDirectory(Path.Combine(_folder, "custom"));
            foreach (var name in new[] { "chat.jpg", "chat_noir.png", "chien.jpg" })
                File.WriteAllText(Path.Combine(pictures, name), name);
            File.WriteAllText(Path.Combine(_folder, "setup.exe"), "setup");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _server = new StandInServer(port, "1.2.0.0", Path.Combine(_folder, "setup.exe"), pictures);
            // These settings are static, so each test instance points them at its own port.
            DesktopUpdateService.UpdateServer = $"http://127.0.0.1:{port}/update";
            GoogleImageSearchUtil.PictureSearchServer = $"http://127.0.0.1:{port}/pictures";
            _logService = new LogService(Path.Combine(_folder, "log.txt"), 1);
        }

        public void Dispose()
        {
            _server.Dispose();
            _logService.Dispose();
            Directory.Delete(_folder, true);
        }

        private DesktopUpdateService Service(string version, string baseFile = null, string userFile = null)
        {
            // Settings and custom pictures live under the test folder. The base and user files
            // stay null for tests that do not migrate.
            return new DesktopUpdateService(_logService, new Version(version), Path.Combine(_folder, "configuration.xml"), Path.Combine(_folder, "custom"), baseFile, userFile);
        }

        [Theory]
        [InlineData("1.1.0.0", true)]
        [InlineData("1.2.0.0", false)]
        public async Task CheckForNewerVersion_IsTrueOnlyForANewerServerVersion(string running, bool newer)
        {
            var service = Service(running);

            Assert.Equal(newer, await service.CheckForNewerVersion());
            Assert.Equal("1.2.0.0", service.OnlineVersion);
        }

        [Fact]
        public async Task CheckForNewerVersion_StoppedServer_ThrowsNoConnectionAvailable()
        {
            // With the listener closed, the connection fails, and the service must report this as
            // NoConnectionAvailableException.
            _server.Dispose();

            await Assert.ThrowsAsync<NoConnectionAvailableException>(() => Service("1.1.0.0").CheckForNewerVersion());
        }

        [Fact]
        public void Search_FindsThePicturesNamedAfterTheWord_AndNothingForAnUnknownWord()
        {
            var urls = GoogleImageSearchUtil.Search("chat");

            // Only whole name parts match, so "chat_noir" counts through "chat" but "chien" does
            // not. The order is ordinal by file name.
            Assert.Equal(new[] { "chat.jpg", "chat_noir.png" }, urls.Select(u => u.Substring(u.LastIndexOf('/') + 1)));
            Assert.Empty(GoogleImageSearchUtil.Search("zèbre"));
        }

        [Fact]
        public void MigrateDatabase_KeepsTheUsersOccurrencePairPictureAndAlternative_AndReportsProgressTo100()
        {
            string baseFile = Path.Combine(_folder, "base.sqlite3"), userFile = Path.Combine(_folder, "user.sqlite3");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "dictionary.sqlite3"), baseFile);
            // Base and user start from the same dictionary, so only the changes below differ.
            File.Copy(baseFile, userFile);

            // The user changes an occurrence and a picture (replacing an older one), and learns a pair with a word of their own, given an alternative
            var user = new DatabaseController(new DatabaseService(userFile));
            var french = user.LanguagesController.ResearchAll().Single(l => l.Id == (int)LanguagesEnum.Francais);
            var le = french.Words.Single(w => w.Text == "le");
            le.Occurrence = 7777;
            // This picture is linked to no word, and its file is expected to be gone after
            // migration.
            user.ImagesController.Create(new Image { FileName = "replaced.jpg", IsUpdated = true });
            le.Image = user.ImagesController.Create(new Image { FileName = "le.jpg", IsUpdated = true });
            File.WriteAllText(Path.Combine(_folder, "custom", "replaced.jpg"), "");
            File.WriteAllText(Path.Combine(_folder, "custom", "le.jpg"), "");
            le.IsUpdated = true;
            french.Update(le);
            var chaton = new Word(french.Id, "chaton", SplitterHashing.Hash("chaton", LanguagesEnum.Francais)) { IsUpdated = true };
            french.Create(chaton);
            user.PairsController.Create(new Pair(le, chaton) { Occurrence = 4, IsUpdated = true });
            french.Create(new Alternative { Word = chaton.Id, Text = "chatton" });

            // The new base dictionary gives the id of "chaton" to a new word of its own
            var newBase = new DatabaseController(new DatabaseService(baseFile));
            // "tigre" takes the id that "chaton" has in the user's copy. Migration must give
            // "chaton" a new id and move its pair and alternative along with it.
            newBase.LanguagesController.ResearchAll().Single(l => l.Id == (int)LanguagesEnum.Francais)
                .Create(new Word(french.Id, "tigre", SplitterHashing.Hash("tigre", LanguagesEnum.Francais)));

            var progress = new List<double>();
            var service = Service("1.2.0.0", baseFile, userFile);
            service.DatabaseMigrationProgressChanged += (value, message) => progress.Add(value);
            service.MigrateDatabase();
            service.PostMigration();

            var migrated = new DatabaseController(new DatabaseService(userFile));
            var migratedFrench = migrated.LanguagesController.ResearchAll().Single(l => l.Id == (int)LanguagesEnum.Francais);
            var words = migratedFrench.Words;
            var migratedLe = words.Single(w => w.Text == "le");
            Assert.Equal(7777, migratedLe.Occurrence);
            Assert.Equal("le.jpg", migrated.ImagesController.Research(migratedLe.Image).FileName);
            // Only the custom picture still used by a word is kept.
            Assert.Equal(new[] { "le.jpg" }, Directory.GetFiles(Path.Combine(_folder, "custom")).Select(Path.GetFileName));
            Assert.Contains(words, w => w.Text == "tigre");
            var pair = migrated.PairsController.ResearchByWords(migratedLe, words.Single(w => w.Text == "chaton"));
            Assert.Equal(4, pair.Occurrence);
            // The alternative must point to the same new id of "chaton" as the pair does.
            Assert.Equal(pair.NextWord, Assert.Single(migratedFrench.Alternatives, a => a.Text == "chatton").Word);
            Assert.Equal(100, progress.Last());
            // PostMigration removes the working copy of the user file.
            Assert.False(File.Exists(userFile + ".copy"));
        }

        [Fact]
        public void PreMigration_RenamesTheSettingsOfThePreviousVersion()
        {
            var file = Path.Combine(_folder, "configuration.xml");
            // In the previous version, Language held the interface language and Dictionary held
            // the word language.
            File.WriteAllText(file, "<Configuration><Language>2</Language><Dictionary>3</Dictionary><Version>1.0.0.0</Version></Configuration>");

            Service("1.2.0.0").PreMigration();

            // Both elements are renamed in place, Version is left unchanged, and the element order
            // is kept.
            Assert.Equal("<Configuration><InterfaceLanguage>2</InterfaceLanguage><Language>3</Language><Version>1.0.0.0</Version></Configuration>",
                System.Xml.Linq.XDocument.Load(file).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
        }
    }
}
