/*
 * Adds a role-rating call, taking an integer degree and an actor link, to the shared noter
 * operations.
 */
using System;
using Common.Core.Users.Critics;

namespace Common.Notes
{
    public interface IMovieActorNoter : IMovieElementNoter
    {
        ElementBaseLiked Note(string noter, string entityId, Guid? elementId, int degree, string actorLink);
    }
}
