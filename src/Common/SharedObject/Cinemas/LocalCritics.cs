/*
 * Holds a movie's category rating groups, starting empty.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    public class LocalCritics
    {
        public List<EvaluatedElement> EvaluateElements { get; set; } = new List<EvaluatedElement>();
    }
}
