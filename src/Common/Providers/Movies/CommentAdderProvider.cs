/*
 * Returns the comment with a given id from anywhere in an element's comment tree. If none is
 * found, it attaches a copy of the passed comment to the element's top-level comments and returns
 * that copy.
 */
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.Notes;

namespace Common.Providers.Movies
{
    public class CommentAdderProvider : ICommentAdderProvider
    {
        private readonly ICommentRecursiveFinder commentRecursiveFinder;

        public CommentAdderProvider(ICommentRecursiveFinder commentRecursiveFinder)
        {
            this.commentRecursiveFinder = commentRecursiveFinder;
        }

        public LocalComment GetComment(ElementBase element, LocalComment comment)
        {
            var found = commentRecursiveFinder.Find(element, comment.Id);
            if (found == null)
            {
                // The copy takes only the id, author and text; likes and replies on the passed
                // comment are not carried over.
                found = new LocalComment { Id = comment.Id, Commentator = comment.Commentator, Text = comment.Text };
                element.Comments.Add(found);
            }

            return found;
        }
    }
}
