/*
 * Groups one user's ratings for one movie: role ratings in Roles and category ratings in
 * LocalCritics, both starting empty.
 */
using System.Collections.Generic;
using Common.Core.Users.Critics;
using Common.SharedObject.Cinemas;

namespace Common.Core.Users
{
    public class MovieLiked
    {
        public Movie Movie { get; set; }
        public List<RoleLiked> Roles { get; set; } = new List<RoleLiked>();
        public ElementHolder<ItemLiked> LocalCritics { get; set; } = new ElementHolder<ItemLiked>();
    }
}
