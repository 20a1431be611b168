/*
 * Builds and rewrites LINQ expression trees so that predicates and projections can be combined
 * into single lambdas. Most methods go through SwitchParameters, which uses ParameterReplacer to
 * rebind one lambda's body onto another's parameters or to inline one body into another. On that
 * base sit And/Or combination, composition, a nested conditional built from key/value pairs, and
 * an equality filter built from property-name/string-value pairs.
 */
using AutoMapper;
using LinqKit;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Helper.Extensions
{
    public static class ExpressionMethods
    {
        /// <summary>
        /// When no name is given, the compiler fills it with the argument's source text, so
        /// isActive.WithName() names the lambda "isActive". The body, parameters and tail-call flag
        /// are reused unchanged.
        /// </summary>
        public static Expression<TDelegate> WithName<TDelegate>(this Expression<TDelegate> lambdaExpression, [CallerArgumentExpression(nameof(lambdaExpression))] string? name = null)
        {
            return Expression.Lambda<TDelegate>(lambdaExpression.Body, name, lambdaExpression.TailCall, lambdaExpression.Parameters);
        }
        public static Expression<Func<T1, T2, bool>> And<T1, T2>(this Expression<Func<T1, T2, bool>> left, Expression<Func<T1, T2, bool>> right)
        {
            // The right body is rebound to the left parameters so the combined lambda refers to a
            // single parameter set. Otherwise right's own parameters would be left unbound inside
            // the new lambda.
            Expression rightFixed = right.Body.SwitchParameters(right.Parameters, left.Parameters);
            var combined = Expression.AndAlso(left.Body, rightFixed);
            return Expression.Lambda<Func<T1, T2, bool>>(combined, left.Parameters);
        }

        /// <summary>
        /// Returns left untouched when applyPredicate is false, so optional filters can be chained,
        /// for example q.IfAnd(name != null, x =&gt; x.Name == name).
        /// </summary>
        public static Expression<Func<T, bool>> IfAnd<T>(this Expression<Func<T, bool>> left, bool applyPredicate, Expression<Func<T, bool>> right)
        {
            if (!applyPredicate)
            {
                return left;
            }
            return left.And(right);
        }
        public static Expression<Func<T1, T2, bool>> Or<T1, T2>(this Expression<Func<T1, T2, bool>> left, Expression<Func<T1, T2, bool>> right)
        {
            Expression rightFixed = right.Body.SwitchParameters(right.Parameters, left.Parameters);
            var combined = Expression.OrElse(left.Body, rightFixed);
            return Expression.Lambda<Func<T1, T2, bool>>(combined, left.Parameters);
        }
        public static Expression<Func<T, bool>> IfOr<T>(this Expression<Func<T, bool>> left, bool applyPredicate, Expression<Func<T, bool>> right)
        {
            if (!applyPredicate)
            {
                return left;
            }
            return left.Or(right);
        }
        /// <summary>
        /// Inlines first into second instead of invoking it. For example, second = i =&gt; i.Length
        /// and first = s =&gt; s.Name give s =&gt; s.Name.Length.
        /// </summary>
        public static Expression<Func<TSource, TTarget>> ComposeWith<TSource, TIntermediate, TTarget>(this Expression<Func<TIntermediate, TTarget>> second, Expression<Func<TSource, TIntermediate>> first)
        {
            var secondBody = second.Body.SwitchParameters(second.Parameters, [first.Body]);
            return Expression.Lambda<Func<TSource, TTarget>>(secondBody, first.Parameters);
        }

        /// <summary>
        /// Rebinds lambda onto the template's parameter objects, so both lambdas share the same
        /// ParameterExpression and their bodies can be merged.
        /// </summary>
        public static Expression<Func<TSource, TTarget>> WithParameterOf<TSource, TTarget, TTemplateTarget>(this Expression<Func<TSource, TTarget>> lambda, Expression<Func<TSource, TTemplateTarget>> template)
        => lambda.Update(lambda.Body.SwitchParameters(lambda.Parameters, template.Parameters), template.Parameters);

        public static Expression<Func<TSource, TTarget>> ToCaseExpression<TSource, TTarget>(this IEnumerable<KeyValuePair<TSource, TTarget>> dictionary, TTarget defaultValue)
        {
            var sourceParameter = Expression.Parameter(typeof(TSource), "source");
            var defaultCase = Expression.Lambda<Func<TSource, TTarget>>(Expression.Constant(defaultValue, typeof(TTarget)), sourceParameter);

            List<(ConstantExpression Case, ConstantExpression Result)> testValues = dictionary
                .Select(kvp => (Expression.Constant(kvp.Key, typeof(TSource)), Expression.Constant(kvp.Value, typeof(TTarget))))
                .ToList();

            if (testValues.Count == 0)
            {
                return defaultCase;
            }

            Expression<Func<TSource, TSource, bool>> equality = (source, constant) => object.Equals(source, constant);
            var caseResult = defaultCase.Body;

            // Building from the last pair outward makes the first pair the outermost test. For
            // example, {1:"a", 2:"b"} with default "z" becomes source => Equals(source, 1) ? "a" :
            // Equals(source, 2) ? "b" : "z", so among repeated keys the earliest wins; empty input
            // returns the default directly.
            for (int i = testValues.Count - 1; i >= 0; i--)
            {

                var switchValue = new Expression[] { sourceParameter, testValues[i].Case };
                // The equality template's two parameters are replaced by the source parameter and
                // the case constant, which gives an object.Equals call on boxed values.
                var test = equality.Body.SwitchParameters(equality.Parameters, switchValue);

                var result = testValues[i].Result;
                caseResult = Expression.Condition(test, result, caseResult, typeof(TTarget));
            }

            return defaultCase.Update(caseResult, defaultCase.Parameters);
        }

        public static Expression SwitchParameters(this Expression expressionToSwitch, IEnumerable<ParameterExpression> fromParameters, IEnumerable<Expression> toParameters)
        {
            // Parameters pair up by position, and surplus items on either side are dropped. A
            // from-parameter listed twice makes ToDictionary throw.
            var map = fromParameters.Zip(toParameters).ToDictionary(t => t.First, t => t.Second);
            var replacer = new ParameterReplacer(map);

            return replacer.Visit(expressionToSwitch);
        }

        [return: NotNullIfNotNull(nameof(findRequestParams))]
        public static Expression<Func<TEntity, bool>>? BuildSearchExpression<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties)] TEntity>(this IEnumerable<KeyValuePair<string, string>> findRequestParams)
        {
            using var enumerator = findRequestParams.GetEnumerator();

            if (!enumerator.MoveNext())
            {
                return null;
            }

            var tType = typeof(TEntity);
            var item = Expression.Parameter(tType, tType.Name);
            var current = enumerator.Current;

            // Each pair becomes property == value, and the pairs are joined with AndAlso. For
            // example, [("Name","x"),("Age","3")] gives e => e.Name == "x" && e.Age == 3, with the
            // parameter named after the entity type; an empty sequence gives null.
            Expression body = item.BinaryExpressionForProperty<TEntity>(current.Key, current.Value);

            while (enumerator.MoveNext())
            {
                current = enumerator.Current;
                var expression = item.BinaryExpressionForProperty<TEntity>(current.Key, current.Value);
                body = Expression.AndAlso(body, expression);
            }

            return Expression.Lambda<Func<TEntity, bool>>(body, item);
        }

        internal static BinaryExpression BinaryExpressionForProperty<
        [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties)] TEntity>(
            this ParameterExpression item,
            string propertyName,
            string propertyValue)
        {
            MemberExpression left = Expression.Property(item, propertyName);
            Type propertyType = ((PropertyInfo)left.Member).PropertyType;

            object? value;
            ConstantExpression right;

            if (propertyValue is null)
            {
                // A null string becomes the property type's default, such as 0 for int, or null
                // for reference types.
                value = propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
            }
            else if (propertyType.IsAssignableFrom(typeof(string)))
            {
                // Covers string itself and any property type that a string can be assigned to,
                // such as object.
                value = propertyValue;
            }
            else
            {
                TypeConverter converter = TypeDescriptor.GetConverter(propertyType);

                // The string type test below is important. GuidConverter will just yield Guid.Empty;
                // we want the error we'd get otherwise
                if (!converter.CanConvertFrom(typeof(string)))
                {
                    throw new NotSupportedException();
                }

                // Parsing uses the invariant culture, so a decimal value must be written as "3.5"
                // whatever the current culture is.
                value = converter.ConvertFromInvariantString(propertyValue);
            }
            // Typing the constant as the property type keeps both operands of Equal the same type,
            // which Expression.Equal needs when the property is nullable.
            right = Expression.Constant(value, propertyType);

            return Expression.Equal(left, right);
        }
        public static void ExpandedMapFrom<TSource, TSourceMember, TDestination, TMember>(this IProjectionMemberConfiguration<TSource, TDestination, TMember> configuration, Expression<Func<TSource, TSourceMember>> mapExpression)
        {
            // Expand inlines LinqKit Invoke calls into one plain tree before AutoMapper's
            // projection receives it.
            configuration.MapFrom(mapExpression.Expand());
        }

        private sealed class ParameterReplacer(IReadOnlyDictionary<ParameterExpression, Expression> replacements) : ExpressionVisitor
        {
            /// <summary>
            /// Parameters are matched by reference. A replacement is returned as it is without
            /// being visited again, and parameters that are not mapped stay unchanged.
            /// </summary>
            protected override Expression VisitParameter(ParameterExpression node)
            {
                if (replacements.TryGetValue(node, out Expression? replacement))
                {
                    return replacement;
                }
                return base.VisitParameter(node);
            }
        }
    }
}
