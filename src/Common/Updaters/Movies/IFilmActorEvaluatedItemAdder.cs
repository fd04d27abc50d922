/*
 * Contract for adding or updating an actor's rating by id.
 */
using System;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public interface IFilmActorEvaluatedItemAdder
    {
        void Build(Guid id, MovieActor actor, double degree, string noter);
    }
}
