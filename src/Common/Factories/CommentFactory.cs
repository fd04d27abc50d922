/*
 * Builds a new comment with a fresh random Guid, and with its like and reply lists starting empty.
 */
using System;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public class CommentFactory : ICommentFactory
    {
        public LocalComment CreateComment(string commentator, string text)
        {
            return new LocalComment { Id = Guid.NewGuid(), Commentator = commentator, Text = text };
        }
    }
}
