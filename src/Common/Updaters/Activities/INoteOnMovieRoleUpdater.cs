/*
 * Contract for logging that a user rated an actor's role.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieRoleUpdater
    {
        void Add(string movieId, Guid noteId, string userId);
    }
}
