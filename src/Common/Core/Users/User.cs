/*
 * A user, keyed in UserStore by Identifier, holding rated movies and an activity log that both
 * start empty.
 */
using System.Collections.Generic;

namespace Common.Core.Users
{
    public class User
    {
        public string Id { get; set; }
        public string Identifier { get; set; }
        public ElementHolder<MovieLiked> Movies { get; set; } = new ElementHolder<MovieLiked>();
        public List<Activity> Activities { get; set; } = new List<Activity>();
    }
}
