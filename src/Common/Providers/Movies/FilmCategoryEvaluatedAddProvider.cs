/*
 * Returns the movie's first evaluation group for a category, creating and attaching an empty group
 * when none exists. A second call for the same type therefore returns the group made by the first.
 */
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public class FilmCategoryEvaluatedAddProvider : IFilmCategoryEvaluatedAddProvider
    {
        public EvaluatedElement Build(Movie movie, EvaluateElementType type)
        {
            var element = movie.LocalCritics.EvaluateElements.FirstOrDefault(a => a.Type == type);
            if (element == null)
            {
                element = new EvaluatedElement { Type = type };
                movie.LocalCritics.EvaluateElements.Add(element);
            }

            return element;
        }
    }
}
