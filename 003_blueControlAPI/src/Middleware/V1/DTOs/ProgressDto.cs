namespace blueControlAPI.Middleware.V1.DTOs;

using System.Text.Json.Serialization;
using blueControlAPI.SignalR.Progress;

/// <summary>
/// DTO for the progress of methods/operations. <see cref="StepMax"/> must never be smaller than <see cref="StepCounter"/>.
/// </summary>
/// <param name="StepMax">Maximum amount of steps. A step is a measurable unit of work done in the suite's backend.</param>
/// <param name="StepCounter">Counter that tells how many steps have been done so far.</param>
/// <param name="Message">Name of the current job/method performed when sending this progress status.</param>
/// <param name="SubStepMax"><see cref="Nullable{T}"/>.Like a <see cref="StepMax"/>, but for the current <b>sub</b>step. Omit if there are no sub steps.</param>
/// <param name="SubStepCounter"><see cref="Nullable{T}"/>.Like a <see cref="StepCounter"/>, but for the current <b>sub</b>step. Omit if there are no sub steps.</param>
public record ProgressDto(
    int StepMax,
    int StepCounter,
    string Message,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    int? SubStepMax = null,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    int? SubStepCounter = null)
{
    /// <summary>
    /// Copies the step values straight from the progress step without checking them, so the rule
    /// that StepMax is never below StepCounter holds only if the source keeps it. The sub step
    /// values pass through as they are, and when both are null they are left out of the JSON
    /// because of the WhenWritingDefault condition.
    /// </summary>
    internal static ProgressDto FromProgressStep(ProgressStep progressStep) => new(
        progressStep.TotalSteps,
        progressStep.CurrentStep,
        progressStep.Message,
        progressStep.TotalSubSteps,
        progressStep.CurrentSubStep);
}

/// <summary>
/// DTO for the progress of methods/operations, with reporting of the method's total result per step.
/// </summary>
/// <param name="StepMax">Maximum amount of steps. A step is a measurable unit of work done in the suite's backend.</param>
/// <param name="StepCounter">Counter that tells how many steps have been done so far.</param>
/// <param name="Step"><typeparamref name="TStep"/>.Step type of the method. Not step number, but the total result state of the method.</param>
/// <param name="Message">Name of the current job/method performed when sending this progress status.</param>
/// <param name="SubStepMax"><see cref="Nullable{T}"/>.Like a <see cref="StepMax"/>, but for the current <b>sub</b>step. Omit if there are no sub steps.</param>
/// <param name="SubStepCounter"><see cref="Nullable{T}"/>.Like a <see cref="StepCounter"/>, but for the current <b>sub</b>step. Omit if there are no sub steps.</param>
public record ProgressDto<TStep>(
    int StepMax,
    int StepCounter,
    TStep Step,
    string Message,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    int? SubStepMax = null,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    int? SubStepCounter = null) : ProgressDto(StepMax, StepCounter, Message, SubStepMax, SubStepCounter);
