using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Threading.Tasks;
using System.Xml.Linq;
using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Jalmebex.PhonoWriter.Core.Exceptions;
using Microsoft.Data.Sqlite;

namespace Jalmebex.PhonoWriter.Core.Services
{
    /// <summary>
    /// Updates of the application: the newer version on the update server, and the migration of the
    /// user's configuration and database on the first start of a new version.
    /// </summary>
    public class DesktopUpdateService
    {
        /// <summary>
        /// Address of the update server (the client's UpdateServer setting)
        /// </summary>
        public static string UpdateServer { get; set; } = "https://www.phonowriter.example/update";

        private readonly Log.Log _log;
        private readonly Version _version;
        private readonly string _configFile;
        private readonly string _imagesCustomPath;
        private readonly string _baseDatabaseFile;
        private readonly string _databaseFile;
        private bool _migrated;

        /// <summary>
        /// Raised at each step of MigrateDatabase with the progress (0 to 100) and what is being done
        /// </summary>
        public event Action<double, string> DatabaseMigrationProgressChanged;

        /// <summary>
        /// Latest version on the update server, known after CheckForNewerVersion
        /// </summary>
        public string OnlineVersion { get; private set; }

        /// <summary>
        /// Version last saved in the configuration file
        /// </summary>
        public string ConfigurationVersion
        {
            get { return (string)XDocument.Load(_configFile).Root.Element("Version"); }
        }

        /// <param name="logService">Log service</param>
        /// <param name="version">Running version</param>
        /// <param name="configFile">Configuration file</param>
        /// <param name="imagesCustomPath">Folder of the user's pictures</param>
        /// <param name="baseDatabaseFile">Base dictionary shipped with this version</param>
        /// <param name="databaseFile">User's database</param>
        public DesktopUpdateService(Log.LogService logService, Version version, string configFile, string imagesCustomPath, string baseDatabaseFile, string databaseFile)
        {
            _log = new Log.Log(logService, GetType().Name);
            _version = version;
            _configFile = configFile;
            _imagesCustomPath = imagesCustomPath;
            _baseDatabaseFile = baseDatabaseFile;
            _databaseFile = databaseFile;
        }

        /// <summary>
        /// Asks the update server for its latest version
        /// </summary>
        /// <returns>True when it is newer than the running version</returns>
        /// <exception cref="NoConnectionAvailableException">The server can't be reached</exception>
        public async Task<bool> CheckForNewerVersion()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    OnlineVersion = await client.DownloadStringTaskAsync(UpdateServer + "/version");
                }
            }
            catch (WebException exception)
            {
                throw new NoConnectionAvailableException(exception.Message, exception);
            }

            _log.Info("Online version {0}", OnlineVersion);
            return new Version(OnlineVersion) > _version;
        }

        /// <summary>
        /// Downloads the newer version into the temporary folder and opens it
        /// </summary>
        public void Download()
        {
            using (WebClient client = new WebClient())
            {
                byte[] data = client.DownloadData(UpdateServer + "/download");
                string file = Path.Combine(Path.GetTempPath(), new ContentDisposition(client.ResponseHeaders["Content-Disposition"]).FileName);

                File.WriteAllBytes(file, data);
                _log.Info("Downloaded {0}", file);
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Before the configuration is opened: the previous version saved the interface language as
        /// Language and the dictionary as Dictionary; they become InterfaceLanguage and Language.
        /// </summary>
        public void PreMigration()
        {
            if (!File.Exists(_configFile))
                return;

            XDocument document = XDocument.Load(_configFile);
            XElement dictionary = document.Root.Element("Dictionary");

            if (dictionary == null)
                return;

            document.Root.Element("Language").Name = "InterfaceLanguage";
            dictionary.Name = "Language";
            document.Save(_configFile);
            _log.Info("Configuration migrated");
        }

        /// <summary>
        /// Carries the user's own rows (IsUpdated = 1) from the user's database into a copy of the new
        /// base dictionary, then puts the copy in place of the user's database. The words of the user
        /// keep their occurrence, hidden state, picture and definition; the pairs their occurrence; the
        /// alternatives (all the user's) stay with their word.
        /// Ids are found again by the text and language of the words.
        /// </summary>
        public void MigrateDatabase()
        {
            // The intermediate copy (Constants.DATABASE_FILE_COPY); a copy left by a broken migration is deleted at start
            string copyFile = _databaseFile + ".copy";

            Progress(0, "Copie du nouveau dictionnaire");
            File.Copy(_baseDatabaseFile, copyFile, true);

            using (SqliteConnection connection = new DatabaseService(copyFile).OpenConnection())
            {
                Execute(connection, "ATTACH DATABASE @p0 AS old", _databaseFile);
                Execute(connection, "BEGIN");

                Progress(20, "Reprise des mots de l'utilisateur");
                foreach (object[] word in Rows(connection, "SELECT Language, Text, Occurrence, IsHidden, Image, Definition FROM old.Words WHERE IsUpdated = 1"))
                {
                    // A picture or definition of the dictionary (not the user's own) stays the one of the new dictionary
                    object image = Carry(connection, "Images", "FileName", word[4]);
                    object definition = Carry(connection, "Definitions", "Text", word[5]);

                    // A new word is hashed again, like the words of the new dictionary
                    Execute(connection,
                        "UPDATE Words SET Occurrence = @p2, IsHidden = @p3, Image = CASE WHEN @p4 = 0 THEN Image ELSE @p4 END, " +
                        "Definition = CASE WHEN @p5 = 0 THEN Definition ELSE @p5 END, IsUpdated = 1 WHERE Language = @p0 AND Text = @p1; " +
                        "INSERT INTO Words (Language, Text, FuzzyHash, Occurrence, IsHidden, Image, Definition, IsUpdated) " +
                        "SELECT @p0, @p1, @p6, @p2, @p3, @p4, @p5, 1 WHERE changes() = 0",
                        word[0], word[1], word[2], word[3], image, definition, SplitterHashing.Hash((string)word[1], (LanguagesEnum)Convert.ToInt32(word[0])));
                }

                // The alternatives, written only by the user, follow their word into the new dictionary
                Execute(connection, "INSERT INTO Alternatives (Word, Text) SELECT w.Id, a.Text FROM old.Alternatives a " +
                    "JOIN old.Words o ON o.Id = a.Word JOIN Words w ON w.Language = o.Language AND w.Text = o.Text " +
                    "WHERE NOT EXISTS (SELECT 1 FROM Alternatives x WHERE x.Word = w.Id AND x.Text = a.Text)");

                Progress(60, "Reprise des couples de l'utilisateur");
                foreach (object[] pair in Rows(connection, "SELECT f.Language, f.Text, n.Language, n.Text, p.Occurrence FROM old.Pairs p " +
                    "JOIN old.Words f ON f.Id = p.FirstWord JOIN old.Words n ON n.Id = p.NextWord WHERE p.IsUpdated = 1"))
                {
                    // A pair whose word is no longer in the dictionary is left out
                    Execute(connection,
                        "UPDATE Pairs SET Occurrence = @p4, IsUpdated = 1 WHERE FirstWord = (SELECT Id FROM Words WHERE Language = @p0 AND Text = @p1) " +
                        "AND NextWord = (SELECT Id FROM Words WHERE Language = @p2 AND Text = @p3); " +
                        "INSERT INTO Pairs (FirstWord, NextWord, Occurrence, IsUpdated) SELECT f.Id, n.Id, @p4, 1 FROM Words f, Words n " +
                        "WHERE f.Language = @p0 AND f.Text = @p1 AND n.Language = @p2 AND n.Text = @p3 AND changes() = 0",
                        pair);
                }

                Execute(connection, "COMMIT");
            }

            Progress(90, "Remplacement de la base de données");
            File.Copy(copyFile, _databaseFile, true);
            File.Delete(copyFile);
            _migrated = true;

            Progress(100, "Migration terminée");
        }

        /// <summary>
        /// After a migration: the user's pictures that the migration did not carry (replaced by the
        /// user, or of a removed word) are deleted from the folder of the user's pictures.
        /// </summary>
        public void PostMigration()
        {
            if (!_migrated)
                return;

            var kept = new HashSet<string>(new DatabaseService(_databaseFile).Query("SELECT FileName FROM Images WHERE IsUpdated = 1", r => r.GetString(0)));

            foreach (string file in Directory.GetFiles(_imagesCustomPath))
            {
                if (!kept.Contains(Path.GetFileName(file)))
                    File.Delete(file);
            }
        }

        private void Progress(double value, string message)
        {
            DatabaseMigrationProgressChanged?.Invoke(value, message);
        }

        /// <summary>
        /// Copies the user's own picture or definition (IsUpdated = 1) of that id into the new database
        /// </summary>
        /// <returns>Its new id, 0 when there is none</returns>
        private static object Carry(SqliteConnection connection, string table, string column, object id)
        {
            return Execute(connection, $"INSERT INTO {table} ({column}, IsUpdated) SELECT {column}, 1 FROM old.{table} WHERE Id = @p0 AND IsUpdated = 1; " +
                "SELECT CASE WHEN changes() = 1 THEN last_insert_rowid() ELSE 0 END", id);
        }

        /// <summary>
        /// Runs SQL whose values @p0, @p1... are given as parameters
        /// </summary>
        /// <returns>The first value of the first row, if any</returns>
        private static object Execute(SqliteConnection connection, string sql, params object[] values)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;

                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);

                return command.ExecuteScalar();
            }
        }

        private static List<object[]> Rows(SqliteConnection connection, string sql)
        {
            var rows = new List<object[]>();

            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;

                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }

            return rows;
        }
    }
}
