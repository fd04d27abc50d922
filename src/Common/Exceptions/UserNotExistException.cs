/*
 * Exception for an unknown user identifier, naming it in its message.
 */
using System;

namespace Common.Exceptions
{
    public class UserNotExistException : Exception
    {
        public UserNotExistException(string identifier)
            : base($"user {identifier} does not exist")
        {
        }
    }
}
