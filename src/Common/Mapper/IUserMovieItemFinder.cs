using System;
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Mapper
{
    /// <summary>
    /// Contract for finding a user's category rating by movie id and rating id.
    /// </summary>
    public interface IUserMovieItemFinder
    {
        ItemLiked Find(User user, string movieId, Guid id);
    }
}
