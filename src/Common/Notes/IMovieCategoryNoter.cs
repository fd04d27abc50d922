/*
 * Adds a category-rating call, taking a fractional degree, a pattern and an EvaluateElementType,
 * to the shared noter operations.
 */
using System;
using Common.Core.Users.Critics;
using Common.SharedObject;

namespace Common.Notes
{
    public interface IMovieCategoryNoter : IMovieElementNoter
    {
        ElementBaseLiked Note(string noter, string movieId, Guid? noteElementId, double degree, string pattern, EvaluateElementType type);
    }
}
