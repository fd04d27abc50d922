using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for looking up a movie by its id.
    /// </summary>
    public interface IMoviesProvider
    {
        Movie GetMovieById(string id);
    }
}
