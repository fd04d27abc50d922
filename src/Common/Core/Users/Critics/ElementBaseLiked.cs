/*
 * A user's rating of a movie element: an optional id, a Degree and a comment, plus inherited likes
 * and comments.
 */
using System;
using Common.SharedObject;

namespace Common.Core.Users.Critics
{
    public class ElementBaseLiked : ElementBase
    {
        public Guid? Id { get; set; }
        public double Degree { get; set; }
        public string Comment { get; set; }
    }
}
