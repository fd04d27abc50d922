/*
 * Contract for logging and removing comment activities on category notes.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnCategoryNoteUpdater
    {
        void Add(Guid commentId, string movieId, Guid noteId, string commentator, string noter);
        void Remove(Guid commentId);
    }
}
