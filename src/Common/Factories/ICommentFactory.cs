/*
 * Contract for building a new comment from its author and text.
 */
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public interface ICommentFactory
    {
        LocalComment CreateComment(string commentator, string text);
    }
}
