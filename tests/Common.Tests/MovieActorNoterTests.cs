/*
 * Runs the shared noter tests against the actor-role noter and adds tests of its own for noting,
 * descriptions, deep replies and refused input. Notes go on the one actor role, linked "ripley",
 * that the base constructor adds to the movie: the movie keeps them in that actor's Notes, and the
 * noter's copy sits among the Roles of the user's only movie element.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.Exceptions;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Unity;
using Xunit;

namespace Common.Tests
{
    public class MovieActorNoterTests : NoterJobTests
    {
        private readonly IMovieActorNoter noter = UnityContainerCommon.GetContainer().Resolve<IMovieActorNoter>();

        protected override IMovieElementNoter Noter => noter;
        protected override ElementNoterType NoterType => ElementNoterType.Actor;

        protected override Guid Noted()
        {
            // A null id with the "ripley" link makes a new note on that role, or reuses the
            // noter's existing one, as the update test shows.
            return noter.Note(author.Identifier, movie.Id, null, 8, "ripley").Id.Value;
        }

        protected override EvaluatedItem MovieNote(Guid id)
        {
            return movie.Actors[0].Notes.Single(a => a.Id == id);
        }

        protected override ElementBaseLiked Copy(User user, Guid id)
        {
            return user.Movies.Elements.Single().Roles.Single(a => a.Id == id);
        }

        [Fact]
        public void NoteRecordsTheRoleOnTheMovieAndTheNoterThenUpdatesIt()
        {
            var role = noter.Note(author.Identifier, movie.Id, null, 8, "ripley");
            Assert.Equal(8, role.Degree);
            // The degree of 8 is stored as the double 8.0 on the movie side, together with the
            // noter's identifier.
            Assert.Equal((8.0, author.Identifier), (MovieNote(role.Id.Value).Note, MovieNote(role.Id.Value).Noter));
            Assert.Same(role, Copy(author, role.Id.Value));
            Assert.Equal(movie.Id, Assert.Single(author.Activities).MovieId);

            // A second note with a null id by the same noter on the same role keeps the first id
            // and leaves a single movie note whose degree becomes 5.
            var again = noter.Note(author.Identifier, movie.Id, null, 5, "ripley");
            Assert.Equal(role.Id, again.Id);
            Assert.Equal(5, Assert.Single(movie.Actors[0].Notes).Note);
        }

        [Fact]
        public void AddDescriptionToNoteSetsTheCommentOnBothSides()
        {
            var id = Noted();
            noter.AddDescriptionToNote(author.Identifier, movie.Id, id, "fierce");
            Assert.Equal("fierce", MovieNote(id).Comment);
            Assert.Equal("fierce", Copy(author, id).Comment);
        }

        [Fact]
        public void LikeCommentFindsAReplyAtAnyDepth()
        {
            var id = Noted();
            var comment = noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            // The answer is a reply to a reply, two levels down, so liking it needs the search to
            // reach past the first level of replies.
            var reply = noter.AddCommentToComment(movie.Id, id, comment.Id, author.Identifier, "thanks");
            var answer = noter.AddCommentToComment(movie.Id, id, reply.Id, visitor.Identifier, "welcome");
            noter.LikeComment(movie.Id, id, answer.Id, visitor.Identifier, true);
            Assert.Equal(new[] { visitor.Identifier }, answer.Likes);
        }

        [Fact]
        public void UnknownUserMovieActorNoteOrCommentIsRefused()
        {
            var id = Noted();
            Assert.Throws<UserNotExistException>(() => noter.Note("nobody", movie.Id, null, 8, "ripley"));
            Assert.Throws<MovieNotExistException>(() => noter.Note(author.Identifier, "none", null, 8, "ripley"));
            Assert.Throws<SeriesNotExistException>(() => noter.LikeComment("none", id, Guid.NewGuid(), author.Identifier, true));
            // No actor carries the link "dallas"; Assert.Throws demands exactly Exception, so a
            // subclass thrown here would fail the test.
            Assert.Throws<Exception>(() => noter.Note(author.Identifier, movie.Id, null, 8, "dallas"));
            Assert.Throws<MovieRoleNoteNotExistException>(() => noter.LikeNote(movie.Id, Guid.NewGuid(), visitor.Identifier, true));
            Assert.Throws<CommentMovieRoleNoteCriticNotExistException>(() => noter.LikeComment(movie.Id, id, Guid.NewGuid(), visitor.Identifier, true));
        }
    }
}
