/*
 * Contract for logging that a user rated a movie category.
 */
using System;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieCategoryActivityUpdater
    {
        void Add(string movieId, Guid noteId, string userId);
    }
}
