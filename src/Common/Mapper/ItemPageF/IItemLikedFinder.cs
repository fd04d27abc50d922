using System;
using Common.Core.Users.Critics;

namespace Common.Mapper.ItemPageF
{
    /// <summary>
    /// Contract for finding a category rating by movie link and rating id.
    /// </summary>
    public interface IItemLikedFinder
    {
        ItemLiked Find(string movieLink, Guid id);
    }
}
