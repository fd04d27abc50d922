/*
 * Keeps users in memory, keyed by Identifier rather than Id. UpdateUser adds or replaces the
 * stored reference, and a lookup of an unknown identifier returns null.
 */
using System.Collections.Generic;
using Common.Core.Users;
using Common.Updaters.Users;

namespace Common.Providers.Users
{
    public class UserStore : IUserProvider, IUserUpdater
    {
        private readonly Dictionary<string, User> users = new Dictionary<string, User>();

        public User GetUserByIdentifier(string identifier)
        {
            return users.TryGetValue(identifier, out var user) ? user : null;
        }

        public void UpdateUser(User user)
        {
            users[user.Identifier] = user;
        }
    }
}
