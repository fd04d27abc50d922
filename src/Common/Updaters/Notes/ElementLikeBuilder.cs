/*
 * Sets or clears one liker's like. Liking adds the name only once, unliking removes one
 * occurrence, and unliking an absent name does nothing.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class ElementLikeBuilder : IElementLikeBuilder
    {
        public void BuildLike(ElementBase element, string liker, bool toLike)
        {
            if (!toLike)
            {
                element.Likes.Remove(liker);
            }
            else if (!element.Likes.Contains(liker))
            {
                element.Likes.Add(liker);
            }
        }
    }
}
