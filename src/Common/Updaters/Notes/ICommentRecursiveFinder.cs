/*
 * Contract for finding a comment by its Id, starting from an element.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public interface ICommentRecursiveFinder
    {
        LocalComment Find(ElementBase element, Guid commentId);
    }
}
