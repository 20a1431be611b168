/*
 * An immutable major.minor.patch version with value equality and ordering, part by part. TryParse
 * accepts only exactly three integer parts. The static builders produce expression trees that
 * compare three int members of an entity or a constant version. Because they use only comparisons
 * of the parts, a query provider such as EF Core can translate them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query;

namespace blueControlAPI.Helper;

/// <summary>
/// Equality, hash code, CompareTo and the operators all use the same three parts, so equal versions
/// hash alike and compare as 0.
/// </summary>
public sealed class VersionTriplet : IComparable<VersionTriplet>, IEquatable<VersionTriplet>, IComparable
{
    public VersionTriplet(int major, int minor, int patch)
    {
        Major = major;
        Minor = minor;
        Patch = patch;
    }

    public int Major { get; }
    public int Minor { get; }
    public int Patch { get; }

    public override string ToString()
    {
        return string.Create(CultureInfo.InvariantCulture, $"{Major}.{Minor}.{Patch}");
    }
    
    public static bool TryParse(ReadOnlySpan<char> value, [NotNullWhen(true)] out VersionTriplet? version)
    {
        // NumberStyles.Integer also allows surrounding whitespace and a leading sign, so " 1.-2.3"
        // parses.
        const NumberStyles numberStyles = NumberStyles.Integer;
        IFormatProvider formatProvider = CultureInfo.InvariantCulture;

        var i = value.Split('.');
        if (!i.MoveNext() || !int.TryParse(value[i.Current], numberStyles, formatProvider, out var major)
            || !i.MoveNext() || !int.TryParse(value[i.Current], numberStyles, formatProvider, out var minor)
            || !i.MoveNext() || !int.TryParse(value[i.Current], numberStyles, formatProvider, out var patch)
            || i.MoveNext())
        {
            version = null;
            return false;
        }

        version = new VersionTriplet(major, minor, patch);
        return true;
    }
    
    public bool Equals(VersionTriplet? other)
    {
        if (ReferenceEquals(this, other))
            return true;

        return other is not null
               && Major == other.Major
               && Minor == other.Minor
               && Patch == other.Patch;
    }

    /// <inheritdoc />
    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(this, obj))
            return true;

        return obj is VersionTriplet o && Equals(o);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        return HashCode.Combine(Major, Minor, Patch);
    }

    /// <summary>
    /// Ordering goes by major, then minor, then patch, so 1.10.0 sorts after 1.9.5. Any version
    /// sorts after null.
    /// </summary>
    public int CompareTo(VersionTriplet? other)
    {
        if (ReferenceEquals(this, other))
            return 0;

        if (other is null)
            return 1;

        if (Major < other.Major)
            return -1;

        if (Major > other.Major)
            return 1;

        if (Minor < other.Minor)
            return -1;

        if (Minor > other.Minor)
            return 1;

        if (Patch < other.Patch)
            return -1;

        if (Patch > other.Patch)
            return 1;

        return 0;
    }

    public int CompareTo(object? obj)
    {
        if (ReferenceEquals(this, obj))
            return 0;

        if (obj is null)
            return 1;

        // Non-null objects of another type cannot be ordered and throw.
        if (obj is not VersionTriplet o)
            throw new ArgumentException("Object must be of type VersionTriplet");

        return CompareTo(o);
    }
    
    /// <summary>
    /// The static object.Equals handles nulls first, so two null operands are equal and a single
    /// null is not.
    /// </summary>
    public static bool operator ==(VersionTriplet? left, VersionTriplet? right) => Equals(left, right);
    public static bool operator !=(VersionTriplet? left, VersionTriplet? right) => !Equals(left, right);

    /// <summary>
    /// Comparer.Default accepts null operands; null sorts lowest.
    /// </summary>
    public static bool operator <(VersionTriplet left, VersionTriplet right) => Comparer<VersionTriplet>.Default.Compare(left, right) < 0;

    public static bool operator >(VersionTriplet left, VersionTriplet right) => Comparer<VersionTriplet>.Default.Compare(left, right) > 0;

    public static bool operator <=(VersionTriplet left, VersionTriplet right) => Comparer<VersionTriplet>.Default.Compare(left, right) <= 0;

    public static bool operator >=(VersionTriplet left, VersionTriplet right) => Comparer<VersionTriplet>.Default.Compare(left, right) >= 0;

    /// <summary>
    /// Builds an expression that compares the version given by the three parts of <typeparamref name="TLeft"/> with the
    /// version given by the three parts of <typeparamref name="TRight"/>, part by part (major, then minor, then patch),
    /// with <paramref name="comparison"/> (Equal, NotEqual, LessThan, LessThanOrEqual, GreaterThan, GreaterThanOrEqual).
    /// The expression uses only comparisons of the parts, so a query provider can translate it.
    /// </summary>
    public static Expression<Func<TLeft, TRight, bool>> BuildComparison<TLeft, TRight>(
        Expression<Func<TLeft, int>> leftMajor, Expression<Func<TLeft, int>> leftMinor, Expression<Func<TLeft, int>> leftPatch,
        ExpressionType comparison,
        Expression<Func<TRight, int>> rightMajor, Expression<Func<TRight, int>> rightMinor, Expression<Func<TRight, int>> rightPatch)
    {
        // The caller's part lambdas each have their own parameter. Part swaps it for one shared
        // left or right parameter, so all three parts refer to the same object in the combined
        // lambda.
        var left = Expression.Parameter(typeof(TLeft), "left");
        var right = Expression.Parameter(typeof(TRight), "right");
        Expression Part<T>(Expression<Func<T, int>> part, ParameterExpression parameter)
            => ReplacingExpressionVisitor.Replace(part.Parameters[0], parameter, part.Body);

        var (lMajor, lMinor, lPatch) = (Part(leftMajor, left), Part(leftMinor, left), Part(leftPatch, left));
        var (rMajor, rMinor, rPatch) = (Part(rightMajor, right), Part(rightMinor, right), Part(rightPatch, right));

        Expression body;
        switch (comparison)
        {
            case ExpressionType.Equal:
            case ExpressionType.NotEqual:
                body = Expression.AndAlso(Expression.Equal(lMajor, rMajor),
                    Expression.AndAlso(Expression.Equal(lMinor, rMinor), Expression.Equal(lPatch, rPatch)));
                // NotEqual negates the equality chain, so it is true as soon as any part differs.
                if (comparison == ExpressionType.NotEqual)
                    body = Expression.Not(body);
                break;
            case ExpressionType.LessThan:
            case ExpressionType.LessThanOrEqual:
            case ExpressionType.GreaterThan:
            case ExpressionType.GreaterThanOrEqual:
                // A higher part decides unless it is equal; only the patch part takes the given comparison as it is.
                var strict = comparison is ExpressionType.LessThan or ExpressionType.LessThanOrEqual
                    ? ExpressionType.LessThan
                    : ExpressionType.GreaterThan;
                // Worked case with LessThan: 1.4.9 against 1.5.0 fails major (1<1), matches on
                // equal majors, then 4<5 is true. For LessThanOrEqual, 1.5.2 against 1.5.2 reaches
                // the patch part and 2<=2 is true.
                body = Expression.OrElse(Expression.MakeBinary(strict, lMajor, rMajor),
                    Expression.AndAlso(Expression.Equal(lMajor, rMajor),
                        Expression.OrElse(Expression.MakeBinary(strict, lMinor, rMinor),
                            Expression.AndAlso(Expression.Equal(lMinor, rMinor),
                                Expression.MakeBinary(comparison, lPatch, rPatch)))));
                break;
            default:
                // Other comparison kinds, such as Add, are rejected.
                throw new ArgumentOutOfRangeException(nameof(comparison), comparison, null);
        }

        return Expression.Lambda<Func<TLeft, TRight, bool>>(body, left, right);
    }

    /// <summary>
    /// Builds a predicate that compares the version given by the three parts of <typeparamref name="T"/> with
    /// <paramref name="version"/> (as <see cref="BuildComparison{TLeft,TRight}"/>), for use in queries.
    /// </summary>
    public static Expression<Func<T, bool>> BuildPredicate<T>(
        Expression<Func<T, int>> major, Expression<Func<T, int>> minor, Expression<Func<T, int>> patch,
        ExpressionType comparison, VersionTriplet version)
    {
        // The right-hand side is a VersionTriplet itself, so its parts are read from its
        // properties.
        var compare = BuildComparison<T, VersionTriplet>(major, minor, patch, comparison, v => v.Major, v => v.Minor, v => v.Patch);
        // The right parameter is replaced by the version as a constant, leaving a one-parameter
        // predicate.
        var body = ReplacingExpressionVisitor.Replace(compare.Parameters[1], Expression.Constant(version), compare.Body);
        return Expression.Lambda<Func<T, bool>>(body, compare.Parameters[0]);
    }
}
