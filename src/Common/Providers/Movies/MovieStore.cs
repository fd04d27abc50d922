/*
 * Keeps movies in memory, keyed by Id. Update adds or replaces by key, and GetMovieById returns
 * null for unknown ids. A null id throws ArgumentNullException in either method.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using Common.Updaters.Movies;

namespace Common.Providers.Movies
{
    public class MovieStore : IMoviesProvider, IMovieUpdater
    {
        private readonly Dictionary<string, Movie> movies = new Dictionary<string, Movie>();

        public Movie GetMovieById(string id)
        {
            return movies.TryGetValue(id, out var movie) ? movie : null;
        }

        public void Update(Movie movie)
        {
            movies[movie.Id] = movie;
        }
    }
}
