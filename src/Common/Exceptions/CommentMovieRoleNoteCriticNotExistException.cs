/*
 * Exception for a comment id not found on a given role note of a movie; the message embeds the
 * note, movie and comment ids.
 */
using System;

namespace Common.Exceptions
{
    public class CommentMovieRoleNoteCriticNotExistException : Exception
    {
        public CommentMovieRoleNoteCriticNotExistException(string noteId, string movieId, string commentId)
            : base($"comment {commentId} on note {noteId} for movie {movieId} does not exist")
        {
        }
    }
}
