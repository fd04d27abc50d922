/*
 * Gets a user's role rating for a movie in two ways: by the actor's person id, or by rating id.
 */
using System;
using System.Linq;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;

namespace Common.Providers.Movies
{
    public class FilmRoleNoteAdderProvider : IFilmRoleNoteAdderProvider
    {
        public RoleLiked GetRoleLikedWithCreation(MovieLiked movieLiked, MovieActor actor)
        {
            // A fresh RoleLiked is returned without being added to Roles, so it is kept only once
            // it is passed to something like RoleLikedItemAdder.Build. A null actor.Person throws
            // here.
            return movieLiked.Roles.FirstOrDefault(a => a.Actor?.Id == actor.Person.Id)
                ?? new RoleLiked { Id = Guid.NewGuid(), Actor = actor.Person };
        }

        public RoleLiked GetRoleLiked(MovieLiked movieLiked, Guid id, ActorBase actor)
        {
            var roleLiked = movieLiked.Roles.FirstOrDefault(a => a.Id == id);
            if (roleLiked == null)
            {
                // Unlike the method above, this one attaches the new rating immediately.
                roleLiked = new RoleLiked { Id = id, Actor = actor };
                movieLiked.Roles.Add(roleLiked);
            }

            return roleLiked;
        }
    }
}
