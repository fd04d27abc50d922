/*
 * Keeps an element's top-level comment list: a comment is added only if no comment with its id is
 * already there, and removal drops every top-level comment with the given id.
 */
using System;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public class ElementCommentBuilder : IElementCommentBuilder
    {
        public void AddComment(ElementBase element, LocalComment comment)
        {
            if (element.Comments.All(a => a.Id != comment.Id))
            {
                element.Comments.Add(comment);
            }
        }

        public void RemoveComment(ElementBase element, Guid commentId)
        {
            element.Comments.RemoveAll(a => a.Id == commentId);
        }
    }
}
