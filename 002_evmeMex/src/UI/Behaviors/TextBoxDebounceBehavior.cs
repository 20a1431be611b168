/*
 * Delays pushing a TextBox's text to its binding source until typing has paused for a set number
 * of milliseconds. Setting the interval attaches or detaches a TextChanged handler. Each change
 * stores the current text as pending and restarts a per-box DispatcherTimer held in an attached
 * property. When that timer ticks, it stops itself, writes the pending text back and calls
 * UpdateSource on the Text binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace evmeMex.UI.Behaviors;

/// <summary>
/// Attached properties that enable timer-based debouncing on <see cref="TextBox"/>.
/// Set <see cref="DebounceIntervalProperty"/> to a positive value to delay source updates.
/// </summary>
internal static class TextBoxDebounceBehavior
{
    private static readonly DependencyProperty DebounceIntervalProperty =
        DependencyProperty.RegisterAttached(
            "DebounceInterval",
            typeof(int),
            typeof(TextBoxDebounceBehavior),
            new PropertyMetadata(0, OnDebounceIntervalChanged));

    private static readonly DependencyProperty DebounceTimerProperty =
        DependencyProperty.RegisterAttached(
            "DebounceTimer",
            typeof(DispatcherTimer),
            typeof(TextBoxDebounceBehavior),
            new PropertyMetadata(null));

    private static readonly DependencyProperty PendingTextProperty =
        DependencyProperty.RegisterAttached(
            "PendingText",
            typeof(string),
            typeof(TextBoxDebounceBehavior),
            new PropertyMetadata(string.Empty));

    public static int GetDebounceInterval(TextBox textBox)
        => (int)textBox.GetValue(DebounceIntervalProperty);

    public static void SetDebounceInterval(TextBox textBox, int value)
        => textBox.SetValue(DebounceIntervalProperty, value);

    private static void OnDebounceIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox textBox)
        {
            return;
        }

        // Removing the handler first stops it being attached twice when the interval changes from
        // one positive value to another; a zero or negative interval leaves it detached.
        textBox.TextChanged -= TextBox_TextChanged;
        if ((int)e.NewValue > 0)
        {
            textBox.TextChanged += TextBox_TextChanged;
        }
    }

    private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is not TextBox textBox)
        {
            return;
        }

        var interval = GetDebounceInterval(textBox);
        if (interval <= 0)
        {
            return;
        }

        // The timer is created on the first change and reused afterwards, so its Interval is the
        // interval at that moment; a later change to the interval does not alter an existing
        // timer.
        if (textBox.GetValue(DebounceTimerProperty) is not DispatcherTimer timer)
        {
            timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(interval),
            };
            timer.Tick += (_, _) =>
            {
                // Stopping here makes each pause produce one update instead of one per interval.
                timer.Stop();
                var pending = (string)textBox.GetValue(PendingTextProperty);
                var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                // Without a binding on Text the tick does nothing beyond stopping the timer.
                if (bindingExpression is not null)
                {
                    // Write the settled text explicitly; changes made inside
                    // TextChanged are not picked up by BindingExpression.UpdateSource().
                    textBox.Text = pending;
                    bindingExpression.UpdateSource();
                }
            };

            textBox.SetValue(DebounceTimerProperty, timer);
        }

        textBox.SetValue(PendingTextProperty, textBox.Text);
        // Stop then Start resets the countdown: with 300 ms and keystrokes 100 ms apart, the tick
        // keeps moving back and fires 300 ms after the last keystroke.
        timer.Stop();
        timer.Start();
    }
}
