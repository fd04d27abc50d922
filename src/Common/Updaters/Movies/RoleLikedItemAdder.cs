/*
 * Attaches a role rating to a user's movie entry unless that instance is already there. It pairs
 * with GetRoleLikedWithCreation, which returns ratings that are not yet attached.
 */
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Updaters.Movies
{
    public class RoleLikedItemAdder : IRoleLikedItemAdder
    {
        public void Build(MovieLiked movieLiked, RoleLiked roleLiked)
        {
            if (!movieLiked.Roles.Contains(roleLiked))
            {
                movieLiked.Roles.Add(roleLiked);
            }
        }
    }
}
