/*
 * Page view whose constructor only builds the layout declared in its XAML markup.
 */
using System.Windows;

namespace evmeMex.Pages;

internal partial class ResumeAfterRebootPageView : UI.Controls.PageWithHeader
{
    public ResumeAfterRebootPageView()
    {
        InitializeComponent();
    }
}
