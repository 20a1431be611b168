using System.Windows;

// The default styles of the own controls (PageWithHeader) are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace evmeMex;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App
{
}
