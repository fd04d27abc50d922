/*
 * Builds a user's category rating with a fresh random Guid. Comment stays null, and Likes and
 * Comments start empty.
 */
using System;
using Common.Core.Users.Critics;
using Common.SharedObject;

namespace Common.Factories
{
    public class FilmItemLikedFactory : IFilmItemLikedFactory
    {
        public ItemLiked Create(double degree, string pattern, EvaluateElementType type)
        {
            return new ItemLiked { Id = Guid.NewGuid(), Degree = degree, Pattern = pattern, Type = type };
        }
    }
}
