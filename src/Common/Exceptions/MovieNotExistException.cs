/*
 * Exception for an unknown movie id, naming the id in its message.
 */
using System;

namespace Common.Exceptions
{
    public class MovieNotExistException : Exception
    {
        public MovieNotExistException(string movieId)
            : base($"movie {movieId} does not exist")
        {
        }
    }
}
