/*
 * Contract for logging and removing comment activities on actor role notes.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnMovieRoleNoteUpdater
    {
        void Add(Guid commentId, string movieId, Guid noteId, string commentator, string noter);
        void Remove(Guid commentId);
    }
}
