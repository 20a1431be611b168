/*
 * Attached boolean property that keeps a ScrollViewer pinned to its bottom as content grows.
 * Setting it true subscribes a ScrollChanged handler and jumps to the end at once, and setting it
 * false removes that handler. The handler scrolls only when the extent height changed, so a user
 * scrolling without new content is not pulled back down.
 */
using System.Windows;
using System.Windows.Controls;

namespace evmeMex.UI;

internal class AutoScrollBehavior
{
    public static readonly DependencyProperty AutoScrollProperty =
        DependencyProperty.RegisterAttached(
            "AutoScroll",
            typeof(bool),
            typeof(AutoScrollBehavior),
            new PropertyMetadata(false, AutoScrollPropertyChanged));

    /// <summary>
    /// Targets that are not ScrollViewers are ignored, so attaching the property to other elements
    /// has no effect.
    /// </summary>
    public static void AutoScrollPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
        if (obj is ScrollViewer scrollViewer)
        {
            if ((bool)args.NewValue)
            {
                // The callback runs only when the value actually changes, so each subscription
                // here is matched by exactly one removal below.
                scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
                scrollViewer.ScrollToEnd();
            }
            else
            {
                scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
            }
        }
    }

    private static void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // only scroll automatically when UI has been updated.
        if (e.ExtentHeightChange != 0)
        {
            (sender as ScrollViewer)?.ScrollToBottom();
        }
    }

    public static bool GetAutoScroll(DependencyObject obj)
    {
        return (bool)obj.GetValue(AutoScrollProperty);
    }

    public static void SetAutoScroll(DependencyObject obj, bool value)
    {
        obj.SetValue(AutoScrollProperty, value);
    }
}
