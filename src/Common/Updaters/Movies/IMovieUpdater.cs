/*
 * Persists a movie; tests resolve the implementation registered under a name.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public interface IMovieUpdater
    {
        void Update(Movie movie);
    }
}
