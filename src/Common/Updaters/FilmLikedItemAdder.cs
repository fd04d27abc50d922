/*
 * Adds a category rating to a user's movie entry unless that same instance is already present;
 * copies with an equal id are not detected.
 */
using Common.Core.Users;
using Common.Core.Users.Critics;

namespace Common.Updaters
{
    public class FilmLikedItemAdder : IFilmLikedItemAdder
    {
        public void Build(MovieLiked movieLiked, ItemLiked item)
        {
            if (!movieLiked.LocalCritics.Elements.Contains(item))
            {
                movieLiked.LocalCritics.Elements.Add(item);
            }
        }
    }
}
