/*
 * One entry in a user's activity log. Type holds "Note", "Like" or "Comment" as written by
 * ActivityUpdater, and the remaining fields are filled only for the action kinds that use them.
 */
using System;
using Common.SharedObject;

namespace Common.Core.Users
{
    public class Activity
    {
        public string Type { get; set; }
        public ElementNoterType NoterType { get; set; }
        public string MovieId { get; set; }
        public Guid NoteId { get; set; }
        public Guid? CommentId { get; set; }
        public string UserId { get; set; }
        public string Liker { get; set; }
        public string Commentator { get; set; }
        public string Noter { get; set; }
    }
}
