using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for returning a comment from an element's tree, or attaching a copy when it is
    /// absent.
    /// </summary>
    public interface ICommentAdderProvider
    {
        LocalComment GetComment(ElementBase element, LocalComment comment);
    }
}
