using System;
using Common.Containers;
using Common.Core.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Common.Updaters.Users;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public static class Seed
    {
        public static Movie Movie()
        {
            var movie = new Movie { Id = Guid.NewGuid().ToString(), Link = Guid.NewGuid().ToString() };
            movie.Actors.Add(new MovieActor { Link = "ripley", Person = new ActorBase { Id = Guid.NewGuid().ToString() } });
            UnityContainerCommon.GetContainer().Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
            return movie;
        }

        public static User User()
        {
            var user = new User { Id = Guid.NewGuid().ToString(), Identifier = Guid.NewGuid().ToString() };
            UnityContainerCommon.GetContainer().Resolve<IUserUpdater>().UpdateUser(user);
            return user;
        }
    }
}
