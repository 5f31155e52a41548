namespace Jalmebex.PhonoWriter.Client.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalmebex.PhonoWriter.Client.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À propos.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à:Le symbolarasaac;(ARASAAC &lt;http://www.arasaac.org/&gt; The Portal of Aragonese Augmentative and Alternative Communication). Gobierno de Aragón. Fundación Orange..
        /// </summary>
        public static string AboutARASAAC {
            get {
                return ResourceManager.GetString("AboutARASAAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à:Le pictogramme SATTsymbolbfeh;(Beukelman, D.,Garrett, K., &amp; Yorkston, K. (2009) Augmentative communication strategies for adults with acute or chronic medical conditions. Baltimore, MD: Paul H. Brookes.) - BFEH &lt;http://www.bfeh.ch/&gt; 2013. .
        /// </summary>
        public static string AboutBFEH {
            get {
                return ResourceManager.GetString("AboutBFEH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phonowriter intègre le verificateur orthographique LibreOffice.04D.
        /// </summary>
        public static string AboutCaution {
            get {
                return ResourceManager.GetString("AboutCaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous droits réservés Jalmebex..
        /// </summary>
        public static string AboutCopyright {
            get {
                return ResourceManager.GetString("AboutCopyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour toute demande d&apos;information, vous pouvez contacter l&apos;association..
        /// </summary>
        public static string AboutInfos {
            get {
                return ResourceManager.GetString("AboutInfos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à :Phonowriter est édité par l&apos;association Jalmebex
        ///
        ///Jalmebex est une association créée pour promouvoir et soutenir des travaux qui ont contribué au développement de phonowriter et de diverses autres initiatives dédiées à la communication Alternative et Améliorée ou l&apos;aide à l&apos;écrit, à la lecture ou encore à l&apos;accompagnement de l&apos;apprenti lecteur..
        /// </summary>
        public static string AboutPartners {
            get {
                return ResourceManager.GetString("AboutPartners", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phonowriter est un projet en cours de développement.
        ///Merci de bien vouloir nous signaler les disfonctionnements éventuels et de nous renvoyer vos commentaires.
        ///Aucune sauvegarde n&apos;est nécessaire lorsque vous mettez phonowriter à jour. .
        /// </summary>
        public static string AboutWarning {
            get {
                return ResourceManager.GetString("AboutWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Archiver les actions en cours pour améliorer le système (redémarrage requis).
        /// </summary>
        public static string ActivateLogs {
            get {
                return ResourceManager.GetString("ActivateLogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode actif.
        /// </summary>
        public static string ActiveMode {
            get {
                return ResourceManager.GetString("ActiveMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter.
        /// </summary>
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une image.
        /// </summary>
        public static string AddAPicture {
            get {
                return ResourceManager.GetString("AddAPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une image :.
        /// </summary>
        public static string AddCustomImage {
            get {
                return ResourceManager.GetString("AddCustomImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour ajouter une image personnalisée, utilisez le menu contextuel des pictogrammes et sélectionnez &quot;Choisir l&apos;image&quot;..
        /// </summary>
        public static string AddCustomImageInstruction {
            get {
                return ResourceManager.GetString("AddCustomImageInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une image depuis la fenêtre des prédictions.
        /// </summary>
        public static string AddingPictureFromThePredictionWindow {
            get {
                return ResourceManager.GetString("AddingPictureFromThePredictionWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter dans le dictionnaire.
        /// </summary>
        public static string AddInTheDictionary {
            get {
                return ResourceManager.GetString("AddInTheDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter et sauvegarder.
        /// </summary>
        public static string AddSave {
            get {
                return ResourceManager.GetString("AddSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter le mot.
        /// </summary>
        public static string AddTheWord {
            get {
                return ResourceManager.GetString("AddTheWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après correction.
        /// </summary>
        public static string AfterCorrection {
            get {
                return ResourceManager.GetString("AfterCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PhonoWriter est déjà en cours d&apos;exécution.
        /// </summary>
        public static string AlreadyRunning {
            get {
                return ResourceManager.GetString("AlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Alternatives.
        /// </summary>
        public static string Alternatives {
            get {
                return ResourceManager.GetString("Alternatives", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mots associés.
        /// </summary>
        public static string Associatedwords {
            get {
                return ResourceManager.GetString("Associatedwords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Écouter.
        /// </summary>
        public static string Audition {
            get {
                return ResourceManager.GetString("Audition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Autocollage.
        /// </summary>
        public static string AutoPaste {
            get {
                return ResourceManager.GetString("AutoPaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remplacement automatique.
        /// </summary>
        public static string AutoReplace {
            get {
                return ResourceManager.GetString("AutoReplace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Étalon.
        /// </summary>
        public static string Balancing {
            get {
                return ResourceManager.GetString("Balancing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gras.
        /// </summary>
        public static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Listen.
        /// </summary>
        public static string BtnPlay {
            get {
                return ResourceManager.GetString("BtnPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Boutons à afficher.
        /// </summary>
        public static string ButtonsToShow {
            get {
                return ResourceManager.GetString("ButtonsToShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capturer par double-clic.
        /// </summary>
        public static string CaptureByDoubleClick {
            get {
                return ResourceManager.GetString("CaptureByDoubleClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Centrer les prédictions.
        /// </summary>
        public static string CenterPredictions {
            get {
                return ResourceManager.GetString("CenterPredictions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Centrer les prédictions au démarrage.
        /// </summary>
        public static string CenterPredictionsAtStartup {
            get {
                return ResourceManager.GetString("CenterPredictionsAtStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caractères.
        /// </summary>
        public static string Characters {
            get {
                return ResourceManager.GetString("Characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifier les mises à jour au démarrage.
        /// </summary>
        public static string CheckForUpdatesAtStartup {
            get {
                return ResourceManager.GetString("CheckForUpdatesAtStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir une image.
        /// </summary>
        public static string ChoosePicture {
            get {
                return ResourceManager.GetString("ChoosePicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classique.
        /// </summary>
        public static string Classic {
            get {
                return ResourceManager.GetString("Classic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Effacer.
        /// </summary>
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Fermer.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration.
        /// </summary>
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuer avec des fonctionnalités réduites.
        /// </summary>
        public static string ContinueWithLimitedFeatures {
            get {
                return ResourceManager.GetString("ContinueWithLimitedFeatures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Texte arrangé.
        /// </summary>
        public static string CorrectedText {
            get {
                return ResourceManager.GetString("CorrectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Corriger.
        /// </summary>
        public static string Correction {
            get {
                return ResourceManager.GetString("Correction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Correction effectuée !.
        /// </summary>
        public static string CorrectionReady {
            get {
                return ResourceManager.GetString("CorrectionReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Corrections.
        /// </summary>
        public static string Corrections {
            get {
                return ResourceManager.GetString("Corrections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séquence personnalisée.
        /// </summary>
        public static string CustomSequence {
            get {
                return ResourceManager.GetString("CustomSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Migration de la base de donnée.
        /// </summary>
        public static string DatabaseMigration {
            get {
                return ResourceManager.GetString("DatabaseMigration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (0/6)..
        /// </summary>
        public static string DatabaseMigration0 {
            get {
                return ResourceManager.GetString("DatabaseMigration0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (1/6) : migration des polices phonémiques (phontopn).
        /// </summary>
        public static string DatabaseMigration1 {
            get {
                return ResourceManager.GetString("DatabaseMigration1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (2/6) : installation des nouveaux mots (somatotopic_language.xml)..
        /// </summary>
        public static string DatabaseMigration2 {
            get {
                return ResourceManager.GetString("DatabaseMigration2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (3/6) : installation des nouveaux mots (kaliko_added.xml)..
        /// </summary>
        public static string DatabaseMigration3 {
            get {
                return ResourceManager.GetString("DatabaseMigration3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (4/6) : installation des nouveaux mots (kaliko_unique.xml)..
        /// </summary>
        public static string DatabaseMigration4 {
            get {
                return ResourceManager.GetString("DatabaseMigration4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (5/6) : création des nouvelles graphies (sp_orthography.tsv)..
        /// </summary>
        public static string DatabaseMigration5 {
            get {
                return ResourceManager.GetString("DatabaseMigration5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données (6/6) : intégration des dictionnaires externes phonétiques et flous (base_dictionnaire*.txt) [AVERTISSEMENT : ceci peut prendre jusqu&apos;à 10 minutes, ne pas interrompre phonowriter jusqu&apos;à la fin de la migration. L&apos;application peut prendre un certain temps pour répondre pendant cette opération].
        /// </summary>
        public static string DatabaseMigration6 {
            get {
                return ResourceManager.GetString("DatabaseMigration6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Migration de la base de données des prédictions floues (9/9) [AVERTISSEMENT : ceci peut prendre jusqu&apos;à une heure au premier démarrage, ne pas interrompre phonowriter jusqu&apos;à la fin de la migration].
        /// </summary>
        public static string DatabaseMigrationFuzzy {
            get {
                return ResourceManager.GetString("DatabaseMigrationFuzzy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La base de données a changé, supprimer phonowriter.sqlite3 avant de démarrer phonowriter.
        /// </summary>
        public static string DatabaseMustBeDeleted {
            get {
                return ResourceManager.GetString("DatabaseMustBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Définition.
        /// </summary>
        public static string Definition {
            get {
                return ResourceManager.GetString("Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Supprimer.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Mise à jour du dictionnaire..
        /// </summary>
        public static string DictionaryError {
            get {
                return ResourceManager.GetString("DictionaryError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désactiver.
        /// </summary>
        public static string Disable {
            get {
                return ResourceManager.GetString("Disable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher.
        /// </summary>
        public static string Display {
            get {
                return ResourceManager.GetString("Display", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Affichage après saisie de.
        /// </summary>
        public static string DisplayUntil {
            get {
                return ResourceManager.GetString("DisplayUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Gestion du dictionnaire des mots.
        /// </summary>
        public static string Edition {
            get {
                return ResourceManager.GetString("Edition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Éditer le mot.
        /// </summary>
        public static string EditTheWord {
            get {
                return ResourceManager.GetString("EditTheWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer.
        /// </summary>
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activé.
        /// </summary>
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer les prédictions.
        /// </summary>
        public static string EnablePrediction {
            get {
                return ResourceManager.GetString("EnablePrediction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Énonce vocale au clic.
        /// </summary>
        public static string EnableVocalVoiceOnClick {
            get {
                return ResourceManager.GetString("EnableVocalVoiceOnClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moteur.
        /// </summary>
        public static string Engine {
            get {
                return ResourceManager.GetString("Engine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moteurs.
        /// </summary>
        public static string Engines {
            get {
                return ResourceManager.GetString("Engines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez le texte.
        /// </summary>
        public static string EnterText {
            get {
                return ResourceManager.GetString("EnterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;ajout du mot dans le dictionnaire; veuillez contacter le développeur.
        /// </summary>
        public static string ErrAdd {
            get {
                return ResourceManager.GetString("ErrAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désolé, la langue n&apos;est pas prise en charge par PhonoWriter..
        /// </summary>
        public static string ErrLang {
            get {
                return ResourceManager.GetString("ErrLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phonowriter ne parvient pas à accéder à votre base de données locale pour l&apos;instant.
        ///
        ///Veuillez vérifier que votre réseau est correctement raccordé, et cliquer sur le &apos;d&apos;avoir un diagnostic probable..
        /// </summary>
        public static string ErrNet {
            get {
                return ResourceManager.GetString("ErrNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sortie.
        /// </summary>
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier.
        /// </summary>
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer par nom.
        /// </summary>
        public static string FilterByName {
            get {
                return ResourceManager.GetString("FilterByName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Police.
        /// </summary>
        public static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille de police.
        /// </summary>
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Floue.
        /// </summary>
        public static string Fuzzy {
            get {
                return ResourceManager.GetString("Fuzzy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à G&amp;énéral.
        /// </summary>
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aide.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masquer le mot.
        /// </summary>
        public static string HideWord {
            get {
                return ResourceManager.GetString("HideWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historique.
        /// </summary>
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image.
        /// </summary>
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations.
        /// </summary>
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Interface.
        /// </summary>
        public static string Interface {
            get {
                return ResourceManager.GetString("Interface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Langue.
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Langues.
        /// </summary>
        public static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Apprentissage de nouveaux mots.
        /// </summary>
        public static string LearnNewWords {
            get {
                return ResourceManager.GetString("LearnNewWords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention : la taille des sauvegardes peut devenir importante..
        /// </summary>
        public static string LogsWarning {
            get {
                return ResourceManager.GetString("LogsWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manuel.
        /// </summary>
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mode passif.
        /// </summary>
        public static string MinimizedMode {
            get {
                return ResourceManager.GetString("MinimizedMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déplacer vers le bas.
        /// </summary>
        public static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déplacer vers le haut.
        /// </summary>
        public static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau.
        /// </summary>
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune définition de ce mot dans le dictionnaire..
        /// </summary>
        public static string NoDefinitionAvailable {
            get {
                return ResourceManager.GetString("NoDefinitionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrêté.
        /// </summary>
        public static string NotRunning {
            get {
                return ResourceManager.GetString("NotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir Phonowriter.
        /// </summary>
        public static string OpenPhonoWriter {
            get {
                return ResourceManager.GetString("OpenPhonoWriter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte original.
        /// </summary>
        public static string OriginalText {
            get {
                return ResourceManager.GetString("OriginalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Panneau phonétique.
        /// </summary>
        public static string Phonetic {
            get {
                return ResourceManager.GetString("Phonetic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégorie d&apos;image.
        /// </summary>
        public static string PictogramCategory {
            get {
                return ResourceManager.GetString("PictogramCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Panneau pictographique.
        /// </summary>
        public static string Pictographic {
            get {
                return ResourceManager.GetString("Pictographic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Masquer les mots sans pictogrammes.
        /// </summary>
        public static string PictographicHidePictureless {
            get {
                return ResourceManager.GetString("PictographicHidePictureless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image.
        /// </summary>
        public static string Picture {
            get {
                return ResourceManager.GetString("Picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pictogrammes.
        /// </summary>
        public static string Pictures {
            get {
                return ResourceManager.GetString("Pictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Bibliothèque des images et des mots.
        /// </summary>
        public static string PicturesAndWordsManagement {
            get {
                return ResourceManager.GetString("PicturesAndWordsManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dictionnaire classique.
        /// </summary>
        public static string PredictionClassic {
            get {
                return ResourceManager.GetString("PredictionClassic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dictionnaire phonétique.
        /// </summary>
        public static string PredictionFuzzy {
            get {
                return ResourceManager.GetString("PredictionFuzzy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dictionnaire relations.
        /// </summary>
        public static string PredictionPhonetic {
            get {
                return ResourceManager.GetString("PredictionPhonetic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dictionnaire de pictogrammes.
        /// </summary>
        public static string PredictionPictographic {
            get {
                return ResourceManager.GetString("PredictionPictographic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prédictions.
        /// </summary>
        public static string Predictions {
            get {
                return ResourceManager.GetString("Predictions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter.
        /// </summary>
        public static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture.
        /// </summary>
        public static string Reading {
            get {
                return ResourceManager.GetString("Reading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Apprentissage des relations.
        /// </summary>
        public static string RelationshipsLearner {
            get {
                return ResourceManager.GetString("RelationshipsLearner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à État des relations.
        /// </summary>
        public static string RelationshipsStatus {
            get {
                return ResourceManager.GetString("RelationshipsStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Retirer.
        /// </summary>
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer l&apos;alternative.
        /// </summary>
        public static string RemoveAlternative {
            get {
                return ResourceManager.GetString("RemoveAlternative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retirer le caractère ẞ (ALT+SHIFT+s).
        /// </summary>
        public static string RemoveEszetts {
            get {
                return ResourceManager.GetString("RemoveEszetts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le mot.
        /// </summary>
        public static string RemoveWord {
            get {
                return ResourceManager.GetString("RemoveWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarré.
        /// </summary>
        public static string Running {
            get {
                return ResourceManager.GetString("Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Sauvegarder.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous enregistrer les modifications ?.
        /// </summary>
        public static string SaveBeforeClosing {
            get {
                return ResourceManager.GetString("SaveBeforeClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher un mot.
        /// </summary>
        public static string SearchAWord {
            get {
                return ResourceManager.GetString("SearchAWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher une image.
        /// </summary>
        public static string SearchPicture {
            get {
                return ResourceManager.GetString("SearchPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Séquence.
        /// </summary>
        public static string Sequence {
            get {
                return ResourceManager.GetString("Sequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher la définition du mot courant.
        /// </summary>
        public static string ShowCurrentWordDefinition {
            get {
                return ResourceManager.GetString("ShowCurrentWordDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher l&apos;éditeur.
        /// </summary>
        public static string ShowEditor {
            get {
                return ResourceManager.GetString("ShowEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher à partir de.
        /// </summary>
        public static string ShowFrom {
            get {
                return ResourceManager.GetString("ShowFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher les pictogrammes associés.
        /// </summary>
        public static string ShowLinkedPictures {
            get {
                return ResourceManager.GetString("ShowLinkedPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher le bouton d&apos;édition du mot.
        /// </summary>
        public static string ShowWordEditButton {
            get {
                return ResourceManager.GetString("ShowWordEditButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vitesse.
        /// </summary>
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher l&apos;écran d&apos;accueil au démarrage.
        /// </summary>
        public static string SplashScreenAtStartUp {
            get {
                return ResourceManager.GetString("SplashScreenAtStartUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarrer.
        /// </summary>
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarrer automatiquement avec Windows.
        /// </summary>
        public static string StartWithWindows {
            get {
                return ResourceManager.GetString("StartWithWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statut.
        /// </summary>
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Proposition d&apos;arrangement.
        /// </summary>
        public static string SuggestedText {
            get {
                return ResourceManager.GetString("SuggestedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suggestions.
        /// </summary>
        public static string Suggestions {
            get {
                return ResourceManager.GetString("Suggestions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Basculer le mode vocal.
        /// </summary>
        public static string SwitchToVoice {
            get {
                return ResourceManager.GetString("SwitchToVoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Outils.
        /// </summary>
        public static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transformation.
        /// </summary>
        public static string Transformation {
            get {
                return ResourceManager.GetString("Transformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour.
        /// </summary>
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour sélectionner des suggestions utilisez les flèches directionnelles puis appuyez sur &quot;Entrée&quot;..
        /// </summary>
        public static string UseArrowKeys {
            get {
                return ResourceManager.GetString("UseArrowKeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour sélectionner des suggestions utilisez les touches de fonction.
        /// </summary>
        public static string UseFunctionKeys {
            get {
                return ResourceManager.GetString("UseFunctionKeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser la séquence de mots en cours.
        /// </summary>
        public static string UseSequence {
            get {
                return ResourceManager.GetString("UseSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version :.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voix.
        /// </summary>
        public static string Voice {
            get {
                return ResourceManager.GetString("Voice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Volume.
        /// </summary>
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bienvenue dans Phonowriter.
        /// </summary>
        public static string Welcome {
            get {
                return ResourceManager.GetString("Welcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bienvenue dans la nouvelle version de Phonowriter.
        ///
        ///Cette version a été conçue dans le cadre du projet Bimoclav.
        ///
        ///Elle est expérimentale et ouvre la voie à de nouvelles fonctionnalités de prédiction.
        ///
        ///Toutes vos remarques sont les bienvenues (utilisez le menu ?&gt;A propos).
        ///
        ///Bien à vous,
        ///
        ///L&apos;équipe Phonowriter.
        ///Nouveautés de la version 2.1.
        ///
        ///- Refonte du panneau de prédiction.
        ///- Ajout de nouvelles prédictions assistées contextuellement.
        ///- Le moteur des relations enrichit le dictionnaire des relations au cours de l&apos;utilisation..
        /// </summary>
        public static string WhatsNew {
            get {
                return ResourceManager.GetString("WhatsNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot.
        /// </summary>
        public static string Word {
            get {
                return ResourceManager.GetString("Word", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Gestion du mot.
        /// </summary>
        public static string WordManagement {
            get {
                return ResourceManager.GetString("WordManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Ajouter un mot à  la base de données.
        /// </summary>
        public static string WordManagementAddWord {
            get {
                return ResourceManager.GetString("WordManagementAddWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Supprimer un mot de la base de données.
        /// </summary>
        public static string WordManagementDeleteWord {
            get {
                return ResourceManager.GetString("WordManagementDeleteWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mots.
        /// </summary>
        public static string Words {
            get {
                return ResourceManager.GetString("Words", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Gestion du dictionnaire des prédictions floues.
        /// </summary>
        public static string WordSearch {
            get {
                return ResourceManager.GetString("WordSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas le bon format :.
        /// </summary>
        public static string WrongFormat {
            get {
                return ResourceManager.GetString("WrongFormat", resourceCulture);
            }
        }
    }
}
