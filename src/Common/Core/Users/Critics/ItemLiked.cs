/*
 * A user's category rating, tagged with its EvaluateElementType and a pattern string.
 */
using Common.SharedObject;

namespace Common.Core.Users.Critics
{
    public class ItemLiked : ElementBaseLiked
    {
        public EvaluateElementType Type { get; set; }
        public string Pattern { get; set; }
    }
}
