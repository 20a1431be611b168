/*
 * Fluent setter collector: each SetProperty returns the sink for chaining and takes its value
 * either as a constant or as an expression over TSource.
 */
using System.Linq.Expressions;

namespace blueControlAPI.Worker.UpdateSettersSinks;

interface IUpdateSettersSink<TSource>
{
    IUpdateSettersSink<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, Expression<Func<TSource, TProperty>> valueExpression);

    IUpdateSettersSink<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, TProperty value);
}
