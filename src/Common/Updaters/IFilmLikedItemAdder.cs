/*
 * Contract for attaching a category rating to a user's movie entry.
 */
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Updaters
{
    public interface IFilmLikedItemAdder
    {
        void Build(MovieLiked movieLiked, ItemLiked item);
    }
}
