using Common.SharedObject;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Contract for getting or creating a movie's evaluation group for a category.
    /// </summary>
    public interface IFilmCategoryEvaluatedAddProvider
    {
        EvaluatedElement Build(Movie movie, EvaluateElementType type);
    }
}
