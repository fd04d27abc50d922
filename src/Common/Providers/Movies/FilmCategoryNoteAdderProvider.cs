/*
 * Returns the user's category rating with the given id for a movie, creating and attaching one
 * with that id and type when it is absent. The type is applied only at creation; an existing item
 * keeps its own.
 */
using System;
using System.Linq;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.SharedObject;

namespace Common.Providers.Movies
{
    public class FilmCategoryNoteAdderProvider : IFilmCategoryNoteAdderProvider
    {
        public ItemLiked GetItem(MovieLiked movieLiked, Guid id, EvaluateElementType type)
        {
            var item = movieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == id);
            if (item == null)
            {
                item = new ItemLiked { Id = id, Type = type };
                movieLiked.LocalCritics.Elements.Add(item);
            }

            return item;
        }
    }
}
