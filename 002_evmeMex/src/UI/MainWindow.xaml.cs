/*
 * Code-behind of the main window, which routes a few mouse gestures and window events to the
 * MainWindowViewModel in its DataContext. While that view model forbids closing, an outside close
 * is refused and passed on as a command. Five clicks on the logo open the logs, and five on the
 * product title toggle expert mode. RequestAttention flashes the window through user32 on the UI
 * thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace evmeMex.UI;

internal record LanguageTuple(string Name, System.Globalization.CultureInfo Culture);

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow
{
    #region P/Invoke

    /// <summary>
    /// With bInvert true, one call switches the window between its active and inactive look, which
    /// draws the user's attention.
    /// </summary>
    [DllImport("user32")]
    private static extern int FlashWindow(IntPtr hwnd, bool bInvert);

    #endregion

    public MainWindow() => this.InitializeComponent();

    /// <summary>
    /// DragMove must run while the left mouse button is pressed, which this handler ensures.
    /// </summary>
    private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) => this.DragMove();

    /// <summary>
    /// While the page forbids closing (ProgressPage during apply), a close from outside, e.g. Alt+F4,
    /// is refused and handed to ExternalCloseCommand, which cancels the apply.
    /// </summary>
    private void Window_Closing(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        if (this.DataContext is MainWindowViewModel { IsClosingEnabled: false } vm)
        {
            e.Cancel = true;
            vm.ExternalCloseCommand.Execute(null);
        }
    }

    /// <summary>
    /// Counts up to five and then resets, so every fifth click fires, even when the DataContext is
    /// not a MainWindowViewModel.
    /// </summary>
    private int LogoClickCounter = 0;

    private void Logo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        this.LogoClickCounter++;
        if (this.LogoClickCounter == 5)
        {
            if (this.DataContext is MainWindowViewModel vm)
            {
                vm.OpenLogsCommand.Execute(null);
            }

            this.LogoClickCounter = 0;
        }
    }

    /// <summary>
    /// Kept apart from the logo counter, so clicks on the two elements never add up to each other's
    /// five.
    /// </summary>
    private int ProductTitleClickCounter = 0;

    private void ProductTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        this.ProductTitleClickCounter++;
        if (this.ProductTitleClickCounter == 5)
        {
            if (this.DataContext is MainWindowViewModel vm)
            {
                vm.ToggleExpertMode();
            }

            this.ProductTitleClickCounter = 0;
        }
    }

    public void RequestAttention()
    {
        // The handle is read inside the dispatcher call, so the lookup and the flash run on the
        // window's UI thread.
        var wih = new WindowInteropHelper(this);

        this.Dispatcher.Invoke(() => FlashWindow(wih.Handle, true));
    }
}
