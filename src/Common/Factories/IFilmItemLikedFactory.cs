using Common.Core.Users.Critics;
using Common.SharedObject;

namespace Common.Factories
{
    /// <summary>
    /// Contract for building a user's category rating from a degree, a pattern and a type.
    /// </summary>
    public interface IFilmItemLikedFactory
    {
        ItemLiked Create(double degree, string pattern, EvaluateElementType type);
    }
}
