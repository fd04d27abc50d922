/*
 * Wraps a list that starts empty, so Elements is non-null unless it is reassigned.
 */
using System.Collections.Generic;

namespace Common.Core.Users
{
    public class ElementHolder<T>
    {
        public List<T> Elements { get; set; } = new List<T>();
    }
}
