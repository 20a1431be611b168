using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace evmeMex.UI.Controls;

/// <summary>
/// A password box that supports binding.
/// We use a special user control to avoid including System.Windows.Interactivity dependencies (like Prism.Wpf, MahApps.Metro or Telerik)
/// for this standard functionality.
/// </summary>
internal partial class BindablePasswordBox : UserControl
{
    private static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register(nameof(Password), typeof(string), typeof(BindablePasswordBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPasswordPropertyChanged));
    /// <summary>
    /// Debounces copying the typed password into the bindable Password property.
    /// </summary>
    private readonly DispatcherTimer _passwordSyncTimer;
    /// <summary>
    /// True only while the timer writes Password. This tells the change callback that the value
    /// came from the inner box.
    /// </summary>
    private bool _isSyncingPassword;

    public string Password
    {
        get => (string)this.GetValue(PasswordProperty);
        set => this.SetValue(PasswordProperty, value);
    }

    public BindablePasswordBox()
    {
        this.InitializeComponent();

        // With a 200 ms interval, typing "abc" quickly produces one sync about 200 ms after the
        // final keystroke.
        this._passwordSyncTimer = new DispatcherTimer
        {
            Interval = System.TimeSpan.FromMilliseconds(200)
        };
        this._passwordSyncTimer.Tick += this.PasswordSyncTimer_Tick;
    }

    private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        // Restart the timer on each keystroke so the sync only fires once the
        // user has paused typing for the debounce interval.
        this._passwordSyncTimer.Stop();
        this._passwordSyncTimer.Start();
    }

    private void PasswordSyncTimer_Tick(object sender, System.EventArgs e)
    {
        // Stopped first so that one pause in typing produces exactly one sync.
        this._passwordSyncTimer.Stop();
        this._isSyncingPassword = true;
        // The flag must be set before this assignment. Otherwise the change callback would write
        // the same text back into the inner box.
        this.Password = this.PART_PasswordBox.Password;
        this._isSyncingPassword = false;
    }

    private static void OnPasswordPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Push only external changes (e.g. binding initialization) into the inner PasswordBox.
        // Self-initiated syncs are guarded by _isSyncingPassword.
        if (d is BindablePasswordBox bindablePasswordBox && !bindablePasswordBox._isSyncingPassword)
        {
            // A null source value becomes an empty string because the inner box holds a non-null
            // string.
            bindablePasswordBox.PART_PasswordBox.Password = e.NewValue as string ?? string.Empty;
        }
    }
}
