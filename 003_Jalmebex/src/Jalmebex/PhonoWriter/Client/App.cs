using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Jalmebex.PhonoWriter.Client.Classes;
using Jalmebex.PhonoWriter.Client.I18N;
using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Predictions;
using Jalmebex.PhonoWriter.Client.Resources;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Client.Values;
using Jalmebex.PhonoWriter.Client.Windows;
using Jalmebex.PhonoWriter.Client.Services;
using Jalmebex.PhonoWriter.Client.Services.SpyService;
using Jalmebex.PhonoWriter.Core.Database;
using Jalmebex.PhonoWriter.Core.Exceptions;
using Jalmebex.PhonoWriter.Core.Services;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Jalmebex.PhonoWriter.Core.Services.Log;
using Microsoft.Win32;
using WindowsInput;
using IEnumerableTrie.Simple;
using System.Windows.Threading;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Jalmebex.PhonoWriter.Client
{
	/// <summary>
	/// Logique d'interaction pour App.xaml
	/// </summary>
	public partial class App : Application
	{
		private Log _log;

		/// <summary>
		/// Pour la configuration &lt;-&gt; interface
		/// </summary>
		public Configuration Configuration { get; private set; }

		/// <summary>
		/// Fenêtre de configuration
		/// </summary>
		public ConfigurationWindow ConfigurationWindow { get; private set; }

		/// <summary>
		/// Fenêtre principale
		/// </summary>
		public MainWindow MainWindow { get; private set; }

		/// <summary>
		/// Fenêtre des nouveautés
		/// </summary>
		public NewsWindow NewsWindow { get; private set; }

		/// <summary>
		/// Fenêtre de prédictions
		/// </summary>
		public PredictionsWindow PredictionsWindow { get; private set; }

		/// <summary>
		/// Fenêtre d'apprentissage des relations
		/// </summary>
		public RelationshipsLearnerWindow RelationshipsLearnerWindow { get; private set; }

		/// <summary>
		/// Fenêtre d\'ajout de mots
		/// </summary>
		public WordsManagementWindow WordsManagementWindow { get; private set; }

		/// <summary>
		/// Gestionnaire de langues
		/// </summary>
		public LanguagesManager LanguagesManager { get; private set; }

		/// <summary>
		/// Gestionnaire de moteurs
		/// </summary>
		public EnginesManager EnginesManager { get; private set; }

		/// <summary>
		/// Gestionnaire de prédictions
		/// </summary>
		public PredictionsManager PredictionsManager { get; private set; }

		/// <summary>
		/// Gestionnaire de providers
		/// </summary>
		public TextProvidersManager TextProvidersManager { get; private set; }

		/// <summary>
		/// Database Controller
		/// </summary>
		public DatabaseController DatabaseController { get; private set; }

		/// <summary>
		/// Service de logs
		/// </summary>
		public LogService LogService { get; private set; }

		/// <summary>
		/// Service de prédictions
		/// </summary>
		public PredictionsService PredictionsService { get; private set; }

		/// <summary>
		/// Service d'espionnage du clavier
		/// </summary>
		public ISpyService SpyService { get; private set; }

		/// <summary>
		/// Service de mise à jour
		/// </summary>
		public DesktopUpdateService UpdateService { get; private set; }

		/// <summary>
		/// Servie de base de données
		/// </summary>
		public DatabaseService DatabaseService { get; private set; }

		/// <summary>
		/// Licence de l'application
		/// </summary>
		public Classes.License License { get; private set; }

		/// <summary>
		/// Pour savoir si il y a des prédictions
		/// </summary>
		public bool HasPredictions => _predictions.Count > 0;

		private DispatcherTimer _auditionTimer;

		private TrayBarIcon _trayBar;

		/// <summary>
		/// Liste des keys dont l'activation est contrainte à l'option UseArrowKeys
		/// </summary>
		public List<Keys> ArrowKeys = new List<Keys>
		{
			Keys.Up,
			Keys.Down
		};

		/// <summary>
		/// Liste des keys dont l'activation est contrainte à l'option UseFunctionButtons
		/// </summary>
		public List<Keys> FunctionKeys = new List<Keys> 
		{
			Keys.F1,
			Keys.F2,
			Keys.F3,
			Keys.F4,
			Keys.F5,
			Keys.F6,
			Keys.F7,
			Keys.F8,
			Keys.F9,
			Keys.F10,
			Keys.F11,
			Keys.F12
		};

		/// <summary>
		/// Pour le nom de l'application
		/// </summary>
		private string _name;

		/// <summary>
		/// Version de l'application
		/// </summary>
		private string _version;

		private string _previousInput;
		private string _currentInput;
		private DateTime _lastLog;
		private List<string> _predictions;
		private bool _demo;
		private bool _predictionSelected;

		StringTrie trie;

		/// <summary>
		/// Version de l'application
		/// </summary>
		public string Version { get { return _version; } }

		/// <summary>
		/// Constructeur : initialisation des variables
		/// </summary>
		public App()
		{
			_name = Assembly.GetExecutingAssembly().GetName().Name;
			_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// This is a past sentinel date, so the first time comparison against _lastLog always
			// counts as elapsed.
			_lastLog = new DateTime(1990, 5, 26);

			// Lancement du timer d'audition
			_auditionTimer = new DispatcherTimer();
			_auditionTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
			_auditionTimer.Tick += AuditionTimer_Tick;

			// Initialisation d'un gestionnaire d'exceptions
			LogService = new LogService(Constants.LOG_FILE, sizeLimit: 3);
			DispatcherUnhandledException += OnDispatcherUnhandledException;
		}

		/// <summary>
		/// Tentative d'application de la prédiction sélectionnée
		/// </summary>
		/// <param name="prediction">Prédiction sélectionnée</param>
		public void Apply(string prediction)
		{
			// Apply is reached from keyboard-hook callbacks and window events; running it on the
			// UI thread keeps provider and dictionary access on one thread.
			DispatchToUI(() =>
			{
				var provider = TextProvidersManager.CurrentProvider;
				var previousWord = provider.GetPreviousWord();

				_log.Debug("Apply [_currentInput : '{0}', _previousInput : '{1}', prediction : '{2}']", _currentInput, previousWord, prediction);

				// Configuration.Language is 1-based while Languages is indexed from 0; a value of
				// 0 would go out of range.
				var language = LanguagesManager.Languages[Configuration.Language - 1];

				if (!String.IsNullOrWhiteSpace(previousWord))
				{
					// The pair is recorded only when a previous word exists, so the first word of
					// a text never creates a relationship.
					PredictionsService.UpdatePair(language, previousWord, prediction);
				}

				var word = language.Words.Find(w => w.Text == prediction);

				if (word != null)
				{
					word.Occurrence++;
					word.IsUpdated = true;

					language.Update(word);
				}

				// _currentInput is passed so the provider can replace the letters typed so far
				// with the chosen prediction.
				TextProvidersManager.Apply(_currentInput, prediction);
			});
		}

		/// <summary>
		/// Centore la fenêtre de prédictions
		/// </summary>
		public void CenterPredictionsWindow()
		{
			if (PredictionsWindow != null)
			{
				// The window is centred in the work area, and the work area's offset is added for
				// setups where it does not start at 0,0.
				PredictionsWindow.Left = ((SystemParameters.WorkArea.Width - PredictionsWindow.Width) / 2) + SystemParameters.WorkArea.Left;
				PredictionsWindow.Top = ((SystemParameters.WorkArea.Height - PredictionsWindow.Height) / 2) + SystemParameters.WorkArea.Top;
			}
		}

		/// <summary>
		/// Changement de la langue de l'interface
		/// </summary>
		/// <param name="language">Langue</param>
		public void ChangeLanguage(int language)
		{
			var english = LanguageUtils.ConvertLanguageToString(language, true);

			// La langue n'est enregistrée qu'à l'enregistrement de la configuration
			Translator.Culture = new CultureInfo(english);
		}

		/// <summary>
		/// Vérifie si le logiciel n'est pas déjà en exécution
		/// </summary>
		private void CheckIfAlreadyRunning()
		{
			_log.Info("Check for existing process");

			var currentProcess = Process.GetCurrentProcess();
			if (Process.GetProcessesByName(currentProcess.ProcessName, currentProcess.MachineName).Length > 1)
			{
				MessageBox.Show(Strings.AlreadyRunning, Strings.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				// Exit code 0 is used even though this counts as an error, as with the
				// missing-dictionary exit in CheckDatabase.
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// Vérification de la base de données
		/// </summary>
		private void CheckDatabase()
		{
			_log.Info("Checking database");

			// Suppression de la BDD intermédiaire
			if (File.Exists(Constants.DATABASE_FILE_COPY))
			{
				File.Delete(Constants.DATABASE_FILE_COPY);
			}

			// An unchanged version skips the migration, but the leftover intermediate copy above
			// is always removed.
			if (_version == Configuration.Version)
			{
				return;
			}

			// Si la BDD de base est absente
			if (!File.Exists(Constants.DATABASE_BASE_FILE))
			{
				MessageBox.Show(Strings.DictionaryError, Strings.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				Environment.Exit(0);
			}

			// Si la BDD est absente, on prend la basse
			if (!File.Exists(Constants.DATABASE_FILE))
			{
				// On a first install the base dictionary is copied and no migration is needed.
				File.Copy(Constants.DATABASE_BASE_FILE, Constants.DATABASE_FILE);
				return;
			}

			// Sinon, on procède à la migration
			ProgressionWindow progressionWindow = new ProgressionWindow(Strings.DatabaseMigration, 100);

			// Modification de la barre de progression à chaque mise à jour
			UpdateService.DatabaseMigrationProgressChanged += (double value, string message) =>
			{
				_log.Info("{0} : {1:0.00}%", message, value);
				progressionWindow.Update(message, value);
			};

			progressionWindow.Show();
			UpdateService.MigrateDatabase();
			progressionWindow.Close();
		}

		/// <summary>
		/// Vérification des dossiers
		/// </summary>
		private void CheckFolders()
		{
			// Vérification de la présence du dossier Data dans l'application
			if (!Directory.Exists(Constants.COMMON_APP_PATH))
			{
				MessageBox.Show(Strings.DictionaryError, Strings.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				Environment.Exit(1);
			}

			// Création du dossier dans MonDocuments si nécessaire
			if (!Directory.Exists(Constants.LOCAL_APP_PATH))
			{
				Directory.CreateDirectory(Constants.LOCAL_APP_PATH);
			}

			if (!Directory.Exists(Constants.IMAGES_CUSTOM_PATH))
			{
				Directory.CreateDirectory(Constants.IMAGES_CUSTOM_PATH);
			}
		}

		/// <summary>
		/// Vérification de la licence : fenêtre de licence tant qu'elle n'est pas activée, puis mode démonstration
		/// </summary>
		private void CheckLicense()
		{
			License = new Classes.License();

			if (License.Check() != Enumerations.LicenseState.Activated)
			{
				new LicenseWindow().ShowDialog();
			}

			// Fenêtre de licence fermée sans activation ni démonstration : fin du programme
			if (License.State == Enumerations.LicenseState.Wrong)
			{
				Environment.Exit(0);
			}

			_demo = License.State == Enumerations.LicenseState.Demo;

			// "Activer" dans la fenêtre de démonstration rouvre la fenêtre de licence
			if (_demo && new DemoWindow().Show())
			{
				new LicenseWindow().ShowDialog();
				_demo = License.State == Enumerations.LicenseState.Demo;
			}
		}

		/// <summary>
		/// Vérification en ligne de disponibilité d'une nouvelle version
		/// </summary>
		/// <param name="notifications">Afficher les notifications si pas de nouvelle version?</param>
		public async void CheckForUpdateAsync(bool notifications = false)
		{
			if (notifications)
			{
				// Topmost is lowered only for a manual check, so message boxes shown to the user
				// are not hidden behind the predictions window.
				PredictionsWindow.Topmost = false;
			}

			try
			{
				// A failure to download is reported; other exceptions from the version check are
				// not caught here, and in an async void method they are raised on the dispatcher.
				if (await UpdateService.CheckForNewerVersion())
				{
					StringBuilder messageBuilder = new StringBuilder();
					messageBuilder.AppendLine(Update.NewUpdate);
					messageBuilder.AppendLine(String.Format(Update.NewUpdate2, UpdateService.OnlineVersion));
					messageBuilder.AppendLine(String.Format(Update.CurrentVersion, UpdateService.ConfigurationVersion));
					messageBuilder.AppendLine(Update.Download);

					if (MessageBox.Show(messageBuilder.ToString(), Update.Title, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
					{
						try
						{
							UpdateService.Download();
						}
						catch
						{
							MessageBox.Show(Update.CannotDownload, Strings.Error, MessageBoxButton.OK, MessageBoxImage.Error);
						}
					}
				}
				else
				{
					if (notifications)
					{
						MessageBox.Show(Update.NoUpdate, Update.Title, MessageBoxButton.OK, MessageBoxImage.Information);
					}
				}
			}
			catch (NoConnectionAvailableException)
			{
				if (notifications)
				{
					MessageBox.Show(Update.NotConnected, Update.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}

			if (notifications)
			{
				PredictionsWindow.Topmost = true;
			}
		}

		/// <summary>
		/// Vidage la sélection
		/// </summary>
		private void ClearPredictions()
		{
			_currentInput = String.Empty;
			_predictions = new List<string>();

			_predictionSelected = false;

			// On cache la fenêtre si on a plus aucun mot
			DispatchToUI(() =>
			{
				PredictionsWindow.Clear();

				// Keys blocked while predictions were shown are released when the list is cleared,
				// so they work normally in the target application again.
				SpyService.Unblock(Keys.Enter);
				SpyService.UnblockKeys(FunctionKeys);
				SpyService.UnblockKeys(ArrowKeys);
			});
		}

		/// <summary>
		/// Dispatcher dans le thread de l'UI
		/// </summary>
		/// <param name="action">Action à faire</param>
		public void DispatchToUI(Action action)
		{
			Current.Dispatcher.Invoke(action);
		}

		/// <summary>
		/// Initialisation des services
		/// </summary>
		private void InitializeServices()
		{
			DatabaseService = new DatabaseService(Constants.DATABASE_FILE);
			LanguagesManager = new LanguagesManager();
			EnginesManager = new EnginesManager();
			TextProvidersManager = new TextProvidersManager();
			PredictionsManager = new PredictionsManager();
			DatabaseController = new DatabaseController(DatabaseService);
			PredictionsService = new PredictionsService();
			SpyService = new SpyService();

            // The Windows 11 keyboard service replaces the default one and must be chosen before
            // RegisterTextProviders casts SpyService to ITextProvider.
            if (App.IsWindows11())
            {
				SpyService = new SpyServiceWin11();
			}

			LanguagesManager.Initialize();
			PredictionsManager.Initialize();
			TextProvidersManager.Initialize();
		}

		/// <summary>
		/// initialisation des fenêtres
		/// </summary>
		public void InitializeWindows()
		{
			_log.Info("Loading windows");

			// Fenêtre de configuration
			ConfigurationWindow = new ConfigurationWindow(0);

			// Fenêtre principale
			MainWindow = new MainWindow();

			// Fenêtre des nouveautés
			NewsWindow = new NewsWindow();

			// Fenêtre de prédictions
			PredictionsWindow = new PredictionsWindow();

			// Fenêtre d'apprentissage des relations
			RelationshipsLearnerWindow = new RelationshipsLearnerWindow();

			// Fenêtre de gestion des mots
			WordsManagementWindow = new WordsManagementWindow();

			// Cliquer sur OK de la fenêtre de prédiction triggger l'application
			PredictionsWindow.PredictionSelected += PredictionsWindow_PredictionSelected;

			// Changement de sélection -> audition
			PredictionsWindow.SelectionChanged += PredictionsWindow_SelectionChanged;
			PredictionsWindow.SelectionHighlighted += PredictionsWindow_SelectionHighlighted;

			// TrayBar
			_trayBar = new TrayBarIcon();
		}

		/// <summary>
		/// Notification
		/// </summary>
		/// <param name="title">Titre</param>
		/// <param name="text">Texte</param>
		/// <param name="icon">Image</param>
		public void Notify(string title, string text, ToolTipIcon icon)
		{
			_trayBar.Message(title, text, icon);
		}

		/// <summary>
		/// Enregistrement des providers
		/// </summary>
		private void RegisterTextProviders()
		{
			TextProvidersManager.RegisterProvider(MainWindow);
			TextProvidersManager.RegisterProvider((ITextProvider)SpyService);
		}

		/// <summary>
		/// Affichage de la fenêtre à Propos
		/// </summary>
		public void ShowAboutWindow()
		{
			PredictionsWindow.Topmost = false;
			(new AboutWindow()).ShowDialog();
			PredictionsWindow.Topmost = true;
		}

		/// <summary>
		/// Affichage de la fenêtre de configuration
		/// </summary>
		public void ShowConfigurationWindow()
		{
			// The keyboard service is paused while a modal window is open, so typing in it does
			// not trigger predictions or blocked keys.
			PredictionsWindow.Topmost = false;
			SpyService.Pause();

			ConfigurationWindow.ShowDialog();

			SpyService.Resume();
			PredictionsWindow.Topmost = true;
		}

		/// <summary>
		/// Affichage de la fenêtre d'apprentissage des relations
		/// </summary>
		public void ShowRelationshipsLearnerWindow()
		{
			PredictionsWindow.Topmost = false;
			SpyService.Pause();

			RelationshipsLearnerWindow.ShowDialog();

			SpyService.Resume();
			PredictionsWindow.Topmost = true;
		}

		/// <summary>
		/// Démarrage de la splashscreen (selon options)
		/// </summary>
		public void ShowSplashScreen()
		{
			if (Configuration.SplashScreenAtStartup)
			{
				SplashScreen splashScreen = new SplashScreen("Images/splashscreen.jpg");
				splashScreen.Show(true, true);
			}
		}

		/// <summary>
		/// Affichage de la fenêtre des nouveautés
		/// </summary>
		public void ShowNews()
		{
			if (_version == Configuration.Version)
			{
				return;
			}

			PredictionsWindow.Topmost = false;
			SpyService.Pause();

			NewsWindow.ShowDialog();

			SpyService.Resume();
			PredictionsWindow.Topmost = true;
		}

		/// <summary>
		/// Affichage de la fenêtre de gestion des mots
		/// </summary>
		public void ShowWordManagerWindow(string word)
		{
			PredictionsWindow.Topmost = false;
			PredictionsWindow.ClearWord();
			SpyService.Pause();

			WordsManagementWindow.Show(word);
			WordsManagementWindow.ShowDialog();

			SpyService.Resume();
			PredictionsWindow.Topmost = true;
			PredictionsWindow.ReloadWord();
			MainWindow.UpdateComponents();
		}

		/// <summary>
		/// Toggle pour la fenêtre de communication principale
		/// </summary>
		public void ToggleMainWindow()
		{
			Configuration.ShowEditor = !Configuration.ShowEditor;
			Configuration.Save();

			if (Configuration.ShowEditor)
			{
				MainWindow.Show();
			}
			else
			{
				MainWindow.Hide();
			}
		}

		/// <summary>
		/// Application du démarrage avec Windows en écrivant dans le registre
		/// </summary>
		public void UpdateRegister()
		{
			try
			{
				using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
				{
					if (Configuration.StartWithWindows)
					{
						// OpenSubKey returns null if the Run key is absent; the resulting exception is
						// only logged below.
						key.SetValue(_name, Constants.EXECUTABLE_PATH);
					}
					else
					{
						// Passing false means a missing value is not treated as an error when
						// autostart is already off.
						key.DeleteValue(_name, false);
					}
				}
			}
			catch (Exception ex)
			{
				_log.Error("UpdateRegister::Exception catched : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Détecte si le système est Windows 11 (build 22000 ou supérieur)
		/// </summary>
		public static bool IsWindows11()
		{
			var currentVersion = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");

			// This reads the build number from the registry; build 22000 and above counts as
			// Windows 11. A missing or non-numeric value throws.
			return int.Parse((string)currentVersion.GetValue("CurrentBuild")) >= 22000;
		}

		private void AuditionTimer_Tick(object sender, EventArgs e)
		{
			// The timer fires once per start, which makes it a one-shot delay.
			_auditionTimer.Stop();

			EnginesManager.CurrentEngine.Speak(PredictionsWindow.SelectedPrediction, LanguageUtils.ConvertLanguageToString(Configuration.Language, true), Configuration.VoiceVolume, Configuration.VoiceSpeed);
		}

		private void Configuration_Changed(object sender, EventArgs e)
		{
			UpdateRegister();

			if (EnginesManager.CurrentEngine != null)
			{
				EnginesManager.CurrentEngine.SetVoiceToUse(Configuration.VoiceName);
			}

			LanguagesManager.CurrentLanguage = LanguagesManager.Languages[Configuration.Language - 1];
			// Les prédictions lisent la langue et leur nombre à leur création
			PredictionsManager.Initialize();

			WordsManagementWindow.SelectLanguage(LanguagesManager.CurrentLanguage);

			if (Configuration.ShowEditor)
			{
				MainWindow.Show();
			}
			else
			{
				MainWindow.Hide();
			}
		}

		/// <summary>
		/// Possibilité de gérer les exceptions non gérées
		/// </summary>
		/// <param name="sender">Objet à l'origine de l'exception</param>
		/// <param name="e">Evénement</param>
		private void OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			// Marking the exception handled keeps the application running after any UI-thread
			// exception; it is only logged.
			e.Handled = true;

			_log.Fatal(e.Exception.ToString());
		}

		/// <summary>
		/// Gestion de la fermeture de l'application
		/// </summary>
		/// <param name="e">Evénement</param>
		protected override void OnExit(ExitEventArgs e)
		{
			_log.Info("Exiting...");

			// The handlers are detached before the services are disposed, so no event arrives on a
			// half-disposed object.
			PredictionsManager.PredictionsFound -= PredictionsManager_PredictionsFound;
			TextProvidersManager.PunctuationFound -= TextProvidersManager_PunctuationFound;
			TextProvidersManager.SeparatorFound -= TextProvidersManager_SeparatorFound;
			TextProvidersManager.TextFound -= TextProvidersManager_TextFound;
			SpyService.KeyUp -= SpyService_KeyUp;

			// Arrêt des services
			SpyService.Dispose();
			EnginesManager.Dispose();
			_trayBar?.Dispose();

			_log.Info("Bye !");
			LogService.Dispose();

			// Environment.Exit ends the process even if foreground threads, such as the speech
			// tasks, are still running.
			Environment.Exit(0);
		}

		/// <summary>
		/// Gestion de l'ouverture de l'application
		/// </summary>
		/// <param name="e">Evénement</param>
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			_log = new Log(LogService, GetType().Name);
			_log.Info($"{_name} {_version}");
			_log.Info("Starting...");

			// The single-instance check runs before any file or database work, so a second copy
			// exits without touching shared files.
			CheckIfAlreadyRunning();
			CheckFolders();
			CheckLicense();
			// Adresses des serveurs de mise à jour et de recherche d'images (App.config), sinon celles du produit
			DesktopUpdateService.UpdateServer = System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] ?? DesktopUpdateService.UpdateServer;
			Core.Utils.GoogleImageSearchUtil.PictureSearchServer = System.Configuration.ConfigurationManager.AppSettings["PictureSearchServer"] ?? Core.Utils.GoogleImageSearchUtil.PictureSearchServer;
			UpdateService = new DesktopUpdateService(LogService, Assembly.GetExecutingAssembly().GetName().Version, Constants.CONFIG_FILE, Constants.IMAGES_CUSTOM_PATH, Constants.DATABASE_BASE_FILE, Constants.DATABASE_FILE);
			// Pre-migration runs before the configuration is opened, so Configuration.Open reads
			// the migrated file.
			UpdateService.PreMigration();
			Configuration = Configuration.Open(Constants.CONFIG_FILE);
			LogService.Mode = Configuration.ActivateLogs ? LogModes.ALL : LogModes.STANDARD;

			ShowSplashScreen();

			// The database must be in place before InitializeServices opens it through
			// DatabaseService.
			CheckDatabase();
			InitializeServices();
			InitializeWindows();
			RegisterTextProviders();

			// Post-migration runs once services and windows exist.
			UpdateService.PostMigration();

			// Démarrage du trie associant les différentes lettres de couples
			Task.Run(() =>
			{
				// Ouverture du fichier source
				var couples = new StringTrie();

				// Ajout des couples dans le Trie, publié une fois rempli
				var lines = File.ReadAllLines(Path.Combine(Constants.APPLICATION_PATH, "couples.txt"));
				foreach (var line in lines)
				{
					couples.Add(new StringTrieNode(line));
				}

				trie = couples;
			});

			// Affichage de la fenêtre des prédictions (obligatoire d'avoir initialisé prédictions manager)
			PredictionsWindow.Show();

			// Démarrage de la fenêtre principale si nécessaire
			if (Configuration.ShowEditor)
			{
				MainWindow.WindowState = Configuration.StartMinimized ? WindowState.Minimized : MainWindow.WindowState;
				MainWindow.Show();
			}

			// Démarrage de l'espionnage du clavier
			SpyService.Start();

			// Handlers
			Configuration.ConfigurationChanged += Configuration_Changed;
			PredictionsManager.PredictionsFound += PredictionsManager_PredictionsFound;
			TextProvidersManager.PunctuationFound += TextProvidersManager_PunctuationFound;
			TextProvidersManager.SeparatorFound += TextProvidersManager_SeparatorFound;
			TextProvidersManager.TextFound += TextProvidersManager_TextFound;
			SpyService.KeyDown += SpyService_KeyDown;
			SpyService.KeyUp += SpyService_KeyUp;

			// Vérification de mise à jour si besoin
			if (Configuration.CheckForUpdatesAtStartup)
			{
				CheckForUpdateAsync();
			}

			ShowNews();

			// The version is saved last; CheckDatabase and ShowNews compare against the old value,
			// so they run only on the first launch of a new version.
			Configuration.Version = _version;
			Configuration.Save();
		}

		/// <summary>
		/// Réception des prédictions, dispatche dans l'UI
		/// </summary>
		private void PredictionsManager_PredictionsFound(object sender, PredictionsFoundArgs e)
		{
			_predictionSelected = false;

			// Prediction results arrive asynchronously; results for an input the user has since
			// changed are dropped so an older request cannot overwrite newer suggestions.
			if (e.Input != _currentInput)
			{
				return;
			}

			_predictions = PredictionsManager.Filter(e.Predictions, e.Input);

			// Suppression des prédictions sans image si nécessaire
			if (Configuration.PictographicHidePictureless)
			{
				List<string> list = new List<string>();
				// Pictures are looked up in the prediction language (Configuration.Language).
				List<Word> words = LanguagesManager.GetLanguage((LanguagesEnum)Configuration.Language).Words;

				for (int i = 0; i < _predictions.Count; i++)
				{
					var query = words.Where(w => w.Text == _predictions[i]);

					// Words with no dictionary entry, or with Image 0 or less, are treated as
					// having no picture and are dropped.
					if (query.Any() && query.First().Image > 0)
					{
						list.Add(_predictions[i]);
					}
				}

				_predictions = list;
			}

			var size = Configuration.ClassicPredictionsNumber + Configuration.FuzzyPredictionNumber + Configuration.PhoneticPredictionNumber;

			// Le nombre à combler s'il y a des mots manquants
			var size2 = Configuration.ClassicPredictionsNumber + Configuration.FuzzyPredictionNumber + Configuration.PhoneticPredictionNumber - _predictions.Count;

			if (!_demo)
			{
				// Un peu d'expérimentation ici de la détection de couples latéraux

				// Obtention du mot précédent dans le text provider
				var previous = TextProvidersManager.CurrentProvider.GetPreviousWord().ToLower();

				// Obtention des relations du mot précédent dans la langue sélectionnée
				var values = PredictionsManager.RequestRelationships(previous)
					.OrderByDescending(o => o.Value)
					.Where(w => w.Prediction.StartsWith(e.Input))
					.Take(size2);

				// Ajout les prédictions recherchées sachant la requête, on remet les plus probables en premier 
				_predictions.InsertRange(0, values.Select(s => s.Prediction).Take(size2));

				// Uniquement en français pour l'instant
				if (e.Input.Length > 0 && Configuration.Language == 1 && trie != null)
				{
					// Each trie entry holds "previous input…", so Substring(previous.Length + 1)
					// strips the previous word and the space and keeps only the suggested word.
					// Only the first 9 matches are taken. The trie is built on a background task
					// started in OnStartup and set only once filled, so until then it is null.
					var items = trie.GetValuesByPrefix(previous + " " + e.Input).Take(9).Select(s => s.ToString().Substring(previous.Length + 1));
					_predictions.InsertRange(0, items);
				}

				// Supression des éventuels mots vides
				_predictions.RemoveAll((string m) => m.Length == 0);

				Console.WriteLine($"PREVIOUS : '{previous}'");

				// Mise en majuscule de la prédiction si besoin
				if (!String.IsNullOrWhiteSpace(e.Input) && Char.IsUpper(e.Input[0]))
				{
					// This assumes every prediction has at least one character; the RemoveAll
					// above drops empty strings first so s[0] cannot throw.
					_predictions = _predictions.Select(s => Char.ToUpperInvariant(s[0]) + s.Substring(1)).ToList();
				}
			}

			// Remplacement des ß par des ss
			if (Configuration.RemoveEszetts && Configuration.Language == (int)LanguagesEnum.Deutsch)
			{
				_predictions = _predictions.Select(s => s.Replace("ß", "ss")).ToList();
			}

			// Repeated entries are ranked by how often they appear across the sources, so a word
			// suggested by both the relationships and the spelling engine moves up; Take(size)
			// then trims to the configured total. For example, with 3 classic, 2 fuzzy and 2
			// phonetic the list is cut to 7.
			_predictions = _predictions.GroupBy(s => s).OrderByDescending(g => g.Count()).Select(g => g.Key).Take(size).ToList();

			// Affichage de la fenêtre de prédictions
			DispatchToUI(() =>
			{
				PredictionsWindow.ShowPredictions(_predictions);

				if (HasPredictions && Configuration.UseFunctionButtons)
				{
					SpyService.BlockKeys(FunctionKeys);
				}
				else
				{
					SpyService.UnblockKeys(FunctionKeys);
				}

				if (HasPredictions && Configuration.UseArrowKeys)
				{
					SpyService.BlockKeys(ArrowKeys);
					// Return is blocked together with the arrows so Enter can confirm a selection
					// without the target application also receiving a newline.
					SpyService.Block(Keys.Return);
				}
				else
				{
					SpyService.UnblockKeys(ArrowKeys);
					SpyService.Unblock(Keys.Return);
				}
			});
		}

		/// <summary>
		/// Sélection pour application d'une prédition
		/// </summary>
		private void PredictionsWindow_PredictionSelected(object sender, string prediction)
		{
			Apply(prediction);
		}

		/// <summary>
		/// Lancement de l'audition après un court délai à chaque changement de sélection
		/// </summary>
		private void PredictionsWindow_SelectionChanged(object sender, string prediction)
		{
			if (Configuration.PredictionsAudition)
			{
				// While reading is on, the audition runs only after an explicit arrow-key
				// selection, so the reading of the typed word and the reading of the first
				// suggestion do not overlap.
				if (_predictionSelected || !Configuration.Reading)
				{
					_auditionTimer.Stop();
					// Stop then Start restarts the 200 ms delay, so only the selection that stays
					// in place that long is spoken.
					_auditionTimer.Start();
				}
			}
		}

		/// <summary>
		/// Lancement de l'audition après un court délai à chaque mise en sélection ou changement de sélection
		/// </summary>
		private void PredictionsWindow_SelectionHighlighted(object sender, string prediction)
		{
			if (Configuration.PredictionsAudition)
			{
				_auditionTimer.Stop();
				_auditionTimer.Start();
			}
		}

		/// <summary>
		/// En cas d'appui sur une flèche du clavier (si l'option est activée): sélection dans la fenêtre de prédictions
		/// </summary>
		/// <param name="e">Keys</param>
		private void SpyService_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (Configuration.UseArrowKeys)
			{
				if (e.KeyCode == Keys.Up)
				{
					PredictionsWindow.SelectPrevious();
				}
				else if (e.KeyCode == Keys.Down)
				{
					PredictionsWindow.SelectNext();
				}

				_predictionSelected = true;
			}
		}

		/// <summary>
		/// En cas d'appui sur Entrée ou Echap (si l'option est activée): application de la sélection ou fermeture de la fenêtre de prédiction
		/// </summary>
		/// <param name="e">Keys</param>
		private void SpyService_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return applies only when the window has a selection; otherwise the key is left to
			// the focused application.
			if (e.KeyCode == Keys.Return && PredictionsWindow.HasSelection)
			{
				Apply(PredictionsWindow.SelectedPrediction);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				ClearPredictions();
			}
			else
			{
				if (Configuration.UseFunctionButtons)
				{
					if (FunctionKeys.Contains(e.KeyCode))
					{
						var index = FunctionKeys.IndexOf(e.KeyCode);

						// F1 to F12 map to prediction indexes 0 to 11; a key beyond the shown
						// count does nothing.
						if (_predictions != null && index < _predictions.Count)
						{
							Apply(_predictions[index]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reset lors d'une ponctuation
		/// </summary>
		private void TextProvidersManager_PunctuationFound(object sender, EventArgs e)
		{
			ClearPredictions();
		}

		/// <summary>
		/// Reset lors d'un espace / retour ligne + dispatch vers prediction manager
		/// </summary>
		private void TextProvidersManager_SeparatorFound(object sender, SeparatorFoundArgs e)
		{
			_log.Debug("TextProvidersManager_SeparatorFound [previous : '{0}']", e.PreviousWord);

			_currentInput = string.Empty;
			_previousInput = e.PreviousWord;

			if (!_demo)
			{
				// A separator resets the input to empty and runs the same filtering with an empty
				// list, so the previous-word relationships alone fill the window with next-word
				// suggestions.
				PredictionsManager_PredictionsFound(this, new PredictionsFoundArgs(string.Empty, new List<PredictionValue>()));
			}
		}

		/// <summary>
		/// Reception de texte depuis le TextProvidersManager + dispatch vers la synthèse + dispatch vers le prediction manager
		/// </summary>
		private void TextProvidersManager_TextFound(object sender, TextFoundArgs e)
		{
			_log.Debug("TextProvidersManager_TextFound [text : '{0}', fetch : {1}]", e.Text, e.FetchType);

			// Si la synthèse est active, on balance le mot vers la synthétisation vocale après un délai anti spam (pour éviter des synthèses intempestives en codant vite)
			if (Configuration.Reading)
			{
				Task.Run(() =>
				{
					Thread.Sleep(500);

					// After the 500 ms delay the word is spoken only if it is still the current
					// input, so fast typing does not trigger a reading for every letter.
					if (_currentInput != e.Text)
					{
						return;
					}

					EnginesManager.CurrentEngine.Speak(e.Text, LanguageUtils.ConvertLanguageToString(Configuration.Language, true), Configuration.VoiceVolume, Configuration.VoiceSpeed);
				});
			}

			// A new request is sent only when the text changed. _currentInput is updated after the
			// check, and PredictionsFound compares results against that value.
			if (_currentInput != e.Text)
			{
				// On demande au gestionnaire de prédictions les prédictions
				// Ce lance à chaque modification de l'input (ajout ou suppression de character)
				PredictionsManager.Request(e.Text);
			}
			_currentInput = e.Text;
		}
	}
}
