/*
 * Finds a category rating in the user given at construction. It picks the first rated movie whose
 * Link matches, then the rating with that id, and returns null if either is missing.
 */
using System;
using System.Linq;
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Mapper.ItemPageF
{
    public class ItemLikedFinder : IItemLikedFinder
    {
        private readonly User user;

        public ItemLikedFinder(User user)
        {
            this.user = user;
        }

        public ItemLiked Find(string movieLink, Guid id)
        {
            return user.Movies.Elements.FirstOrDefault(a => a.Movie?.Link == movieLink)?
                .LocalCritics.Elements.FirstOrDefault(a => a.Id == id);
        }
    }
}
