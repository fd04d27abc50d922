/*
 * Exception for an unknown series id, naming it in its message.
 */
using System;

namespace Common.Exceptions
{
    public class SeriesNotExistException : Exception
    {
        public SeriesNotExistException(string seriesId)
            : base($"series {seriesId} does not exist")
        {
        }
    }
}
