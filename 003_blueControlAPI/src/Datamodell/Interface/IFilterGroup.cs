namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Interface for filtering with branches, resembling <c>WHERE... AND...(...AND...)</c> database statements.<br/>
/// Note that all non-array filters are connected using AND!
/// </summary>
public interface IFilterGroup<T> : IFilterGroup
    where T : unmanaged, Enum
{
    /// <summary>
    /// All predicates that are to be applied to the data, each predicate concerning exactly one property of kind <typeparamref name="T"/>.
    /// </summary>
    new IReadOnlyList<IFilterPredicate<T>> Filter { get; }
    /// <inheritdoc/>
    IReadOnlyList<IFilterPredicate> IFilterGroup.Filter { get => Filter; }
}

/// <summary>
/// Interface for filtering with branches, resembling <c>WHERE... AND...(...AND...)</c> statements.<br/>
/// Note that all non-array filters are connected using AND!
/// </summary>
public interface IFilterGroup
{
    //Filter gets defined in the typed IFilterGroup because the generic type removes ambiguity for derivatives of this class, allowing them to use one property with the same name but different type for each derivatives' generic type implementation

    /// <summary>
    /// All predicates that are to be applied to the data, each predicate concerning exactly one property.
    /// </summary>
    IReadOnlyList<IFilterPredicate> Filter { get; }
}
