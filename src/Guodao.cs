/*
 * Thin extension methods that give LINQ and string.Join other names. Filter and Map stay deferred
 * like Where and Select, so their delegates run only when the result is enumerated. ForEach and
 * Join run at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Guodao
{
    /// <summary>
    /// 集合的函数式扩展方法: Filter(筛选), Map(映射), ForEach(遍历), Join(拼接).
    /// </summary>
    public static class Extensions
    {
        public static IEnumerable<TSource> Filter<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            return source.Where(predicate);
        }

        public static IEnumerable<TResult> Map<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return source.Select(selector);
        }

        /// <summary>
        /// On a List&lt;T&gt;, the compiler picks the list's own ForEach instance method instead of
        /// this one.
        /// </summary>
        public static void ForEach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            foreach (var item in source)
                action(item);
        }

        public static string Join(this IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }
    }
}
