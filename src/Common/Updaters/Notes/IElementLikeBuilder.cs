/*
 * Adds or removes a liker's like on an element, chosen by toLike.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface IElementLikeBuilder
    {
        void BuildLike(ElementBase element, string liker, bool toLike);
    }
}
