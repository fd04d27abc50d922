/*
 * Contract for adding a comment to an element and for removing one from it by Id.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public interface IElementCommentBuilder
    {
        void AddComment(ElementBase element, LocalComment comment);
        void RemoveComment(ElementBase element, Guid commentId);
    }
}
