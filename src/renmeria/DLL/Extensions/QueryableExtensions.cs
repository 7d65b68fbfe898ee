/*
 * Builds LINQ expression trees at run time so callers can filter, sort and list distinct values by
 * property names given as strings, while the whole query stays inside the provider for EF Core to
 * translate. Selector builds the x => x.Property lambda that every operation starts from. Call
 * wraps that lambda in a Queryable method call typed by the source type and the property type.
 * Filter values arrive as JSON and are deserialized to the property's own type before they are
 * compared. An unknown property name makes Expression.Property throw ArgumentException.
 */
using System.Linq.Expressions;
using System.Text.Json;

namespace renmeria.DLL.Extensions
{
    public static class QueryableExtensions
    {
        /// <summary>
        /// Each non-empty entry adds its own Where, so entries combine with AND while the values
        /// inside one entry combine with OR through Contains. For example, Amount [100, 200]
        /// together with Customer [k] keeps rows whose Amount is 100 or 200 and whose Customer is
        /// k.
        /// </summary>
        public static IQueryable<T> Filter<T>(this IQueryable<T> query, Dictionary<string, List<JsonElement>> filters)
        {
            // A null dictionary is treated as empty, and the query comes back unchanged.
            foreach (var (propertyName, values) in filters ?? new())
            {
                if (values == null || values.Count == 0)
                    continue;
                var selector = Selector(typeof(T), propertyName);
                // The array is typed to the property's type so that Contains compares like with
                // like. The JSON string "2027-01-02" becomes a DateTime? for DueDate, and a value
                // that cannot deserialize to the target type throws JsonException.
                var allowed = Array.CreateInstance(selector.ReturnType, values.Count);
                for (var i = 0; i < values.Count; i++)
                    allowed.SetValue(values[i].Deserialize(selector.ReturnType), i);
                // Enumerable.Contains over a constant array is the shape that EF Core translates
                // into an SQL IN list.
                var contains = Expression.Call(typeof(Enumerable), "Contains", new[] { selector.ReturnType },
                    Expression.Constant(allowed), selector.Body);
                query = query.Where(Expression.Lambda<Func<T, bool>>(contains, selector.Parameters));
            }
            return query;
        }

        /// <summary>
        /// Starts a new ordering with OrderBy or OrderByDescending instead of adding a ThenBy.
        /// </summary>
        public static IQueryable<T> Sort<T>(this IQueryable<T> query, string propertyName, bool descending) =>
            query.Provider.CreateQuery<T>(Call(descending ? "OrderByDescending" : "OrderBy", query.Expression,
                Selector(typeof(T), propertyName)));

        /// <summary>
        /// Page numbers start at 1. Page 1 skips nothing, and page 3 with pageSize 50 skips 100
        /// rows and takes 50.
        /// </summary>
        public static IQueryable<T> Page<T>(this IQueryable<T> query, int page, int pageSize) =>
            query.Skip((page - 1) * pageSize).Take(pageSize);

        /// <summary>
        /// Projects the property, applies Distinct, sorts the distinct values ascending, and then
        /// boxes them to object so that one return type works for every property type.
        /// </summary>
        public static IQueryable<object> UniqueValues<T>(this IQueryable<T> query, string propertyName)
        {
            var selector = Selector(typeof(T), propertyName);
            var distinct = Expression.Call(typeof(Queryable), "Distinct", new[] { selector.ReturnType },
                Call("Select", query.Expression, selector));
            var value = Expression.Parameter(selector.ReturnType);
            // The sort comes after Distinct because Distinct does not keep an earlier order. The
            // identity lambda v => v sorts by the value itself.
            var ordered = Call("OrderBy", distinct, Expression.Lambda(value, value));
            // Converting to object lets string and decimal properties share the IQueryable<object>
            // result.
            return query.Provider.CreateQuery<object>(Call("Select", ordered,
                Expression.Lambda(Expression.Convert(value, typeof(object)), value)));
        }

        private static LambdaExpression Selector(Type type, string propertyName)
        {
            var parameter = Expression.Parameter(type);
            return Expression.Lambda(Expression.Property(parameter, propertyName), parameter);
        }

        /// <summary>
        /// The type arguments are the source element type and the key or result type, which matches
        /// Queryable methods such as OrderBy&lt;TSource, TKey&gt; and Select&lt;TSource,
        /// TResult&gt;. Quote turns the lambda into the expression argument those methods expect.
        /// </summary>
        private static Expression Call(string method, Expression source, LambdaExpression selector) =>
            Expression.Call(typeof(Queryable), method, new[] { selector.Parameters[0].Type, selector.ReturnType },
                source, Expression.Quote(selector));
    }
}
