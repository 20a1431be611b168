/*
 * Provides three interchangeable targets for the same chain of SetProperty calls, each returning
 * itself so calls can be chained. One forwards them to EF Core's UpdateSettersBuilder, which bulk
 * updates use, one records them and later writes them onto a tracked EntityEntry, and one turns
 * them into a single Expression<Action<TSource>> of assignments. Each SetProperty overload takes a
 * property selector plus either a value expression evaluated against the entity or a fixed value.
 */
using System.Linq.Expressions;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Query;

namespace blueControlAPI.Worker.UpdateSettersSinks;

internal sealed class UpdateSettersBuilderSink<TSource>(UpdateSettersBuilder<TSource> updateSetterBuilder)
    : IUpdateSettersSink<TSource>
{
    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression,
        Expression<Func<TSource, TProperty>> valueExpression)
    {
        updateSetterBuilder.SetProperty(propertyExpression, valueExpression);
        return this;
    }

    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression, TProperty value)
    {
        updateSetterBuilder.SetProperty(propertyExpression, value);
        return this;
    }
}

/// <summary>
/// Setters are only recorded here; nothing on an entity changes until Apply is called with its
/// entry.
/// </summary>
internal sealed class UpdateSettersEntityPropertySink<TSource> : IUpdateSettersSink<TSource> where TSource : class
{
    private interface IPropertySetter
    {
        void Apply(EntityEntry<TSource> entry);
    }

    private sealed class ConstantPropertySetter<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression, TProperty value) : IPropertySetter
    {
        public void Apply(EntityEntry<TSource> entry) =>
            entry.Property(propertyExpression).CurrentValue = value;
    }

    private sealed class ComputedPropertySetter<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression,
        Expression<Func<TSource, TProperty>> valueExpression) : IPropertySetter
    {
        /// <summary>
        /// The value expression is compiled once when the setter is created and then run against
        /// entry.Entity on each Apply.
        /// </summary>
        private readonly Func<TSource, TProperty> _valueFunction = valueExpression.Compile();

        public void Apply(EntityEntry<TSource> entry) =>
            entry.Property(propertyExpression).CurrentValue = _valueFunction(entry.Entity);
    }

    private readonly List<IPropertySetter> _propertySetters = new();

    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression,
        Expression<Func<TSource, TProperty>> valueExpression)
    {
        _propertySetters.Add(new ComputedPropertySetter<TProperty>(propertyExpression, valueExpression));
        return this;
    }

    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression, TProperty value)
    {
        _propertySetters.Add(new ConstantPropertySetter<TProperty>(propertyExpression, value));
        return this;
    }

    /// <summary>
    /// Setters run in the order they were added, so a later setter for the same property overwrites
    /// an earlier one.
    /// </summary>
    public void Apply(EntityEntry<TSource> entry)
    {
        foreach (var setter in _propertySetters)
        {
            setter.Apply(entry);
        }
    }
}

internal sealed class UpdateSettersLambdaSink<TSource> : IUpdateSettersSink<TSource>
{
    private readonly ParameterExpression _parameter = Expression.Parameter(typeof(TSource));
    private readonly List<BinaryExpression> _assignments = new();

    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression,
        Expression<Func<TSource, TProperty>> valueExpression)
    {
        // SwitchParameters rebinds both lambdas to the shared _parameter, so every assignment in
        // the final lambda refers to the one input object.
        _assignments.Add(
            Expression.Assign(
                propertyExpression.Body.SwitchParameters(propertyExpression.Parameters, [_parameter]),
                valueExpression.Body.SwitchParameters(valueExpression.Parameters, [_parameter])));
        return this;
    }

    public IUpdateSettersSink<TSource> SetProperty<TProperty>(
        Expression<Func<TSource, TProperty>> propertyExpression, TProperty value)
    {
        // The constant is typed as TProperty, so a null or a value of a derived type still matches
        // the property's type in Expression.Assign.
        _assignments.Add(
            Expression.Assign(
                propertyExpression.Body.SwitchParameters(propertyExpression.Parameters, [_parameter]),
                Expression.Constant(value, typeof(TProperty))));
        return this;
    }

    /// <summary>
    /// A single assignment becomes the body directly; two or more are wrapped in a block that runs
    /// them in the order they were added.
    /// </summary>
    public Expression<Action<TSource>> ToLambda() =>
        Expression.Lambda<Action<TSource>>(
            _assignments is [var single] ? single : Expression.Block(_assignments),
            _parameter);
}
