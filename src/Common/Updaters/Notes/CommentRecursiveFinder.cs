/*
 * Depth-first search of a comment tree for an id. Each comment is checked, then its replies,
 * before its next sibling, and null is returned when the id is absent.
 */
using System;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class CommentRecursiveFinder : ICommentRecursiveFinder
    {
        public LocalComment Find(ElementBase element, Guid commentId)
        {
            foreach (var comment in element.Comments)
            {
                var found = comment.Id == commentId ? comment : Find(comment, commentId);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
