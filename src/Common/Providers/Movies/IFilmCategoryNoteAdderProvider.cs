using System;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.SharedObject;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for getting or creating a user's category rating for a movie by id.
    /// </summary>
    public interface IFilmCategoryNoteAdderProvider
    {
        ItemLiked GetItem(MovieLiked movieLiked, Guid id, EvaluateElementType type);
    }
}
