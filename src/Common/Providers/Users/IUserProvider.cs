using Common.Core.Users;

namespace Common.Providers.Users
{
    /// <summary>
    /// Contract for looking up a user by Identifier.
    /// </summary>
    public interface IUserProvider
    {
        User GetUserByIdentifier(string identifier);
    }
}
