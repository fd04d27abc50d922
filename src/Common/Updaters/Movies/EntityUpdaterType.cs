/*
 * Names the movie updater registration; Normal.ToString() is the key used to resolve it.
 */
namespace Common.Updaters.Movies
{
    public enum EntityUpdaterType
    {
        Normal
    }
}
