/*
 * Names the IItemLikedFinder registration; the finder is resolved with UserMovieItem.ToString().
 */
namespace Common.Mapper.ItemPageF
{
    public enum ItemLikedFinderType
    {
        UserMovieItem
    }
}
