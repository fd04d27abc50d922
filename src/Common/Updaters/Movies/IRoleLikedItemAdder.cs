/*
 * Contract for attaching a role rating to a user's movie entry.
 */
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Updaters.Movies
{
    public interface IRoleLikedItemAdder
    {
        void Build(MovieLiked movieLiked, RoleLiked roleLiked);
    }
}
