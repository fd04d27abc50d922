/*
 * A movie's group of ratings for one category, holding its items in a list that starts empty.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    public class EvaluatedElement
    {
        public EvaluateElementType Type { get; set; }
        public List<EvaluatedItem> Items { get; set; } = new List<EvaluatedItem>();
    }
}
