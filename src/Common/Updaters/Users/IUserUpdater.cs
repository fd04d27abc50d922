/*
 * Contract for applying an update to a given user.
 */
using Common.Core.Users;

namespace Common.Updaters.Users
{
    public interface IUserUpdater
    {
        void UpdateUser(User user);
    }
}
