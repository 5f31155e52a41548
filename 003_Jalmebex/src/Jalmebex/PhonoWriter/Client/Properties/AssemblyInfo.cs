using System.Windows;

// Les styles par défaut des contrôles de l'application (PWRichTextBox) sont dans Themes/Generic.xaml
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
