/*
 * Builds expression trees from a property name so that queries over ItemApplication types can
 * filter or sort on a property chosen at run time. Both methods find the property by reflection
 * and build p => p.Property.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Compras.Domain.Entities;

namespace Controllers.Catalogos
{
    public static class Extensions
    {
        public static bool Any<T>(this IQueryable<T> query, string propertyName, object value) where T : ItemApplication
        {
            var type = typeof(T);
            var property = type.GetProperty(propertyName);

            var parameter = Expression.Parameter(type, "p");
            var propertyAccess = Expression.MakeMemberAccess(parameter, property);
            // Expression.Constant takes value's runtime type, which must match the property type:
            // an int passed for a long property makes Expression.Equal throw.
            var equality = Expression.Equal(propertyAccess, Expression.Constant(value));
            var lambda = Expression.Lambda<Func<T, bool>>(equality, parameter);

            return query.Any(lambda);
        }

        public static IOrderedQueryable<T> GenericEvaluateOrderBy<T>(this IQueryable<T> query, string propertyName) where T : ItemApplication
        {
            var type = typeof(T);
            var property = type.GetProperty(propertyName);
            var parameter = Expression.Parameter(type, "p");
            var propertyAccess = Expression.MakeMemberAccess(parameter, property);
            var orderByExpression = Expression.Lambda(propertyAccess, parameter);

            // Reference-type properties are null-filtered first, so rows with a null value drop
            // out; Nullable<T> is a struct, so those properties keep their nulls.
            if (!typeof(ValueType).IsAssignableFrom(property.PropertyType))
            {
                var propNullCheck = Expression.Lambda<Func<T, bool>>(Expression.NotEqual(propertyAccess, Expression.Constant(null)), parameter);

                query = query.Where(propNullCheck);
            }


            // Selects the two-parameter Queryable.OrderBy and closes it over T and the property
            // type so that it accepts the untyped lambda.
            var OrderByMethodInfo = typeof(Queryable).GetMethods().AsQueryable().Where(x => x.Name == "OrderBy").Where(method => method.GetParameters().Count() == 2).Single().MakeGenericMethod(typeof(T), property.PropertyType);
            return (IOrderedQueryable<T>)OrderByMethodInfo.Invoke(null, new object[] { query, orderByExpression });

        }
    }
}
