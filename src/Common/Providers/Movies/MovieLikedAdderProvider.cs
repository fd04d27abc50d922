/*
 * Returns the entry for a movie in the user given at construction, matching by movie Id. When none
 * exists it adds a new entry pointing at the passed movie, so a repeat call for the same movie
 * returns that same entry.
 */
using System.Linq;
using Common.Core.Users;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class MovieLikedAdderProvider : IMovieLikedAdderProvider
    {
        private readonly User user;

        public MovieLikedAdderProvider(User user)
        {
            this.user = user;
        }

        public MovieLiked GetMovie(Movie movie)
        {
            var movieLiked = user.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == movie.Id);
            if (movieLiked == null)
            {
                movieLiked = new MovieLiked { Movie = movie };
                user.Movies.Elements.Add(movieLiked);
            }

            return movieLiked;
        }
    }
}
