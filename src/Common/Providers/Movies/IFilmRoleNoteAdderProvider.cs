using System;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for getting a user's role rating for a movie, matched by actor or by id, creating
    /// one when it is missing.
    /// </summary>
    public interface IFilmRoleNoteAdderProvider
    {
        RoleLiked GetRoleLikedWithCreation(MovieLiked movieLiked, MovieActor actor);
        RoleLiked GetRoleLiked(MovieLiked movieLiked, Guid id, ActorBase actor);
    }
}
