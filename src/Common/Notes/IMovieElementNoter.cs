/*
 * Declares the operations shared by the movie element noters: a description, likes, and comments
 * and replies on a note, each addressed by the entity id and the note's element id; both adding
 * calls return the created comment.
 */
using System;
using Common.SharedObject.Conversations;

namespace Common.Notes
{
    public interface IMovieElementNoter
    {
        void AddDescriptionToNote(string noter, string entityId, Guid elementId, string description);
        void LikeNote(string entityId, Guid elementId, string liker, bool toLike);
        LocalComment AddCommentToNote(string entityId, Guid elementId, string commentator, string comment);
        void RemoveCommentFromNote(string entityId, Guid elementId, Guid commentId);
        void LikeComment(string entityId, Guid elementId, Guid commentId, string liker, bool tolike);
        LocalComment AddCommentToComment(string entityId, Guid elementId, Guid commentId, string commentator, string comment);
        void RemoveCommentFromComment(string entityId, Guid elementId, Guid commentParentId, Guid commentId);
    }
}
