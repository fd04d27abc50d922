/*
 * Exception for a note id not found on a movie, naming both ids in its message.
 */
using System;

namespace Common.Exceptions
{
    public class MovieRoleNoteNotExistException : Exception
    {
        public MovieRoleNoteNotExistException(string noteId, string movieId)
            : base($"note {noteId} for movie {movieId} does not exist")
        {
        }
    }
}
