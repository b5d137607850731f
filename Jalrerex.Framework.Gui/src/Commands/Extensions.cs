/*
 * Do runs the lambda on every item of the sequence in order and discards its return value; unlike
 * a LINQ Select, it enumerates at once.
 */
using System;
using System.Collections.Generic;

namespace Jalrerex.Framework.Gui.Commands
{
    public static class Extensions
    {
        public static void Do<T>(this IEnumerable<T> @this, Func<T, object> lambda)
        {
            foreach (var item in @this)
            {
                lambda(item);
            }
        }
    }

}
