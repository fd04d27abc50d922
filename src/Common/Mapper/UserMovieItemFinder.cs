/*
 * Same lookup as ItemLikedFinder, but over the user passed in and matching the movie Id instead of
 * the Link. It returns null when the movie or the rating is absent.
 */
using System;
using System.Linq;
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Mapper
{
    public class UserMovieItemFinder : IUserMovieItemFinder
    {
        public ItemLiked Find(User user, string movieId, Guid id)
        {
            return user.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == movieId)?
                .LocalCritics.Elements.FirstOrDefault(a => a.Id == id);
        }
    }
}
