/*
 * Items control that lists steps vertically and shows progress through them on a progress bar from
 * its template. The bar runs from 0 to the item count minus one and its value is Step minus one,
 * so Step counts from 1. The range is set when the template is applied and when the items source
 * changes; the value is also updated whenever Step changes. AlternationCount equals the item
 * count, so each step's container gets its own alternation index for item templates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace evmeMex.UI.Controls;

public class VerticalStepBar : ItemsControl
{
    public static readonly DependencyProperty StepProperty =
        DependencyProperty.Register(nameof(Step), typeof(int), typeof(VerticalStepBar), new PropertyMetadata(0, OnStepChanged));

    public int Step
    {
        get => (int)GetValue(StepProperty);
        set => SetValue(StepProperty, value);
    }

    private static void OnStepChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var stepBar = (VerticalStepBar)d;
        var step = (int)e.NewValue;
        // Before the template is applied the bar has not been found yet; OnApplyTemplate then
        // applies the current Step.
        if (stepBar._progressBar is not null)
        {
            // With 5 items and Step 3, the value is 2 on a 0-to-4 bar, so the bar sits half way.
            stepBar._progressBar.Value = step - 1;
        }
    }

    public static readonly DependencyProperty GapProperty =
        DependencyProperty.Register(nameof(Gap), typeof(double), typeof(VerticalStepBar), new PropertyMetadata(0d));

    public double Gap
    {
        get => (double)GetValue(GapProperty);
        set => SetValue(GapProperty, value);
    }

    public static readonly DependencyProperty ForegroundInactiveProperty =
        DependencyProperty.Register(nameof(ForegroundInactive), typeof(Brush), typeof(VerticalStepBar), new PropertyMetadata(Brushes.White));

    public Brush ForegroundInactive
    {
        get => (Brush)GetValue(ForegroundInactiveProperty);
        set => SetValue(ForegroundInactiveProperty, value);
    }

    static VerticalStepBar()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(VerticalStepBar), new FrameworkPropertyMetadata(typeof(VerticalStepBar)));
    }

    private StackPanel? _uniformGrid;
    private ProgressBar? _progressBar;

    public override void OnApplyTemplate()
    {
        // With N items each container's AlternationIndex runs from 0 to N-1, one per step.
        this.AlternationCount = this.Items.Count;

        this._uniformGrid = this.GetTemplateChild("PART_UniformGrid") as StackPanel;
        this._progressBar = this.GetTemplateChild("PART_ProgressBar") as ProgressBar;
        if (this._progressBar is not null)
        {
            // With no items this computes -1, which the progress bar coerces up to its Minimum.
            this._progressBar.Maximum = this.Items.Count - 1;
            this._progressBar.Value = this.Step - 1;
        }

        base.OnApplyTemplate();
    }

    /// <summary>
    /// Returning false gives every item, even a UI element, a generated container, so alternation
    /// indexes reach each step.
    /// </summary>
    protected override bool IsItemItsOwnContainerOverride(object item) => false;

    /// <summary>
    /// Runs only when ItemsSource is replaced; items added to Items directly leave the range and
    /// AlternationCount as last set.
    /// </summary>
    protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
    {
        this.AlternationCount = this.Items.Count;
        if (this._progressBar is not null)
        {
            this._progressBar.Maximum = this.Items.Count - 1;
            this._progressBar.Value = this.Step - 1;
        }

        base.OnItemsSourceChanged(oldValue, newValue);
    }
}
