using Common.Core.Users;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for getting a user's entry for a movie.
    /// </summary>
    public interface IMovieLikedAdderProvider
    {
        MovieLiked GetMovie(Movie movie);
    }
}
