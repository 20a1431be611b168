using blueControlAPI.Helper.Extensions;

using blueControlAPI.Resources.Localization;

using blueControlAPI.WhComm.Common;

using Microsoft.Extensions.Localization;

using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.SignalR.Progress;

/// <summary>
/// A single step to return as progress
/// </summary>
/// <param name="TotalSteps">Total number of steps</param>
/// <param name="CurrentStep">Current step number</param>
/// <param name="Message">Message to return</param>
/// <param name="TotalSubSteps">Total number of sub-steps</param>
/// <param name="CurrentSubStep">Current sub-step</param>
public record ProgressStep(int TotalSteps,
    int CurrentStep,
    string Message,
    int? TotalSubSteps = null,
    int? CurrentSubStep = null)
{
    /// <summary>
    /// Each property is redeclared with a setter so the mutating methods below can change a record
    /// that positional parameters would otherwise make init-only.
    /// </summary>
    public int TotalSteps { get; set; } = TotalSteps;

    public int CurrentStep { get; set; } = CurrentStep;

    public string Message { get; set; } = Message;

    public int? TotalSubSteps { get; set; } = TotalSubSteps;

    public int? CurrentSubStep { get; set; } = CurrentSubStep;

    [SuppressMessage("Microsoft.Performance", "CA1863:Zwischenspeichern der CompositeFormat-Instanz, um die Leistung von \"string.Create\" zu verbessern",
    Justification = "ConstructionProgressStep ist ein immanent wichtiger Name.")]
    public static ProgressStep FromEnum<StepEnum>(IStringLocalizer<L10n> loc, StepEnum step)
    where StepEnum : struct, Enum
    {
        // The enum's type name must match a nested type inside L10n. For example, an enum named
        // ConstructionProgressStep needs L10n.ConstructionProgressStep.
        var l10nType = typeof(L10n).GetNestedType(typeof(StepEnum).Name) ?? throw new ArgumentException("No localization-group is named " + typeof(StepEnum).Name);

        return FromEnum(loc, l10nType, step);
    }

    public static ProgressStep FromEnum<StepEnum>(IStringLocalizer<L10n> loc, Type l10nType, StepEnum step)
    where StepEnum : struct, Enum
    {
        if (!typeof(StepEnum).IsEnum)
        {
            throw new ArgumentException("T must be an enumerated type");
        }

        var steps = Enum.GetValues<StepEnum>();
        // The step is 1-based. In an enum with three values, the second value becomes step 2 of 3.
        var currentIndex = Array.IndexOf(steps, step) + 1;
        var message = loc.ValueForPropertyName(l10nType, step.ToString());

        return new(steps.Length, currentIndex, message);
    }

    /// <summary>
    /// Sets the current progress and max as sub sub-step
    /// </summary>
    public void SetSubProgress(ProgressResponse progressResponse)
    {
        CurrentSubStep = progressResponse.Progress;
        TotalSubSteps = progressResponse.Max;
    }

    /// <summary>
    /// Sets the current progress and max as sub sub-step
    /// </summary>
    public void SetSubProgress(ProgressStep progressResponse)
    {
        CurrentSubStep = progressResponse.CurrentStep;
        TotalSubSteps = progressResponse.TotalSteps;
    }

    /// <summary>
    /// Removes the sub-step progress and advances the current main progress by a given number of steps.
    /// Adds a message, if specified.
    /// </summary>
    /// <param name="steps">Number of steps to advance</param>
    /// <param name="message">Message to display</param>
    public void ClearSubProgressAdvancingProgressBy(int steps, string? message = null)
    {
        // No upper bound is enforced, so CurrentStep can exceed TotalSteps.
        CurrentStep += steps;
        CurrentSubStep = null;
        TotalSubSteps = null;

        if (message is not null)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Sets the current progress to finished and displays a message.
    /// </summary>
    /// <param name="message">Message to display</param>
    public void SetFinishedWithMessage(string message)
    {
        CurrentStep = TotalSteps;
        // Sub-progress is completed only if it exists, so a step that never had sub-steps stays
        // without them.
        if (TotalSubSteps is not null)
        {
            CurrentSubStep = TotalSubSteps;
        }
        Message = message;
    }

    /// <summary>
    /// Copies this instance and scales the sub-step progress into the total progress by a given
    /// number of main step progress for this step. The original instance is not updated.
    /// </summary>
    /// <param name="stepsWhenFinished">Number of main step increments when the progress is finished</param>
    public ProgressStep CopyWithSubProgressScaledIntoTotal(int stepsWhenFinished = 1)
    {
        // Scaling needs a positive sub-step total and a current sub-step. Otherwise a plain copy
        // is returned, which also avoids division by zero.
        if (TotalSubSteps is not > 0 || CurrentSubStep is not { } csStep)
        {
            // Has no scalable sub progress, return a copy
            return this with { };
        }

        var tsStep = TotalSubSteps.GetValueOrDefault();
        // The multiplier is picked so that TotalSteps * multi stays below int.MaxValue. For
        // example, 21,474,836 * 100 = 2,147,483,600.
        var multi = TotalSteps switch { <= 21_474_836 => 100, <= 214_748_364 => 10, _ => 1 };

        return this with
        {
            CurrentStep = CurrentStep * multi + (int)((double)csStep * multi * stepsWhenFinished / tsStep),
            TotalSteps = TotalSteps * multi,
        };
    }
}
