/*
 * Shared xUnit tests for every movie element noter, run once for each derived class; the assembly
 * attribute makes all test classes here run one at a time. xUnit builds a new instance per test,
 * so each test starts with a fresh movie holding one actor role linked "ripley" and two fresh
 * users, all stored through updaters resolved from the container. Derived classes supply the
 * noter, its noter type, a way to make a note, and lookups for the movie-side note and a user's
 * copy of it; the tests then check that likes, comments, replies and activities land on both
 * sides.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users;
using Common.Core.Users.Critics;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Common.Updaters.Users;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    public abstract class NoterJobTests
    {
        protected readonly Movie movie = new Movie { Id = Guid.NewGuid().ToString(), Link = Guid.NewGuid().ToString() };
        protected readonly User author = NewUser();
        protected readonly User visitor = NewUser();

        protected NoterJobTests()
        {
            // The role is added before the update so the stored movie already holds it.
            movie.Actors.Add(new MovieActor { Link = "ripley", Person = new ActorBase { Id = Guid.NewGuid().ToString() } });
            UnityContainerCommon.GetContainer().Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
        }

        protected abstract IMovieElementNoter Noter { get; }
        protected abstract ElementNoterType NoterType { get; }

        /// <summary>
        /// Makes a note as the author and returns its id.
        /// </summary>
        protected abstract Guid Noted();

        protected abstract EvaluatedItem MovieNote(Guid id);

        /// <summary>
        /// Finds the entry with the given id that mirrors the note in a user's own data, whether
        /// the user wrote, liked or commented on it.
        /// </summary>
        protected abstract ElementBaseLiked Copy(User user, Guid id);

        private static User NewUser()
        {
            // Noter calls identify users by Identifier, not Id.
            var user = new User { Id = Guid.NewGuid().ToString(), Identifier = Guid.NewGuid().ToString() };
            UnityContainerCommon.GetContainer().Resolve<IUserUpdater>().UpdateUser(user);
            return user;
        }

        [Fact]
        public void LikeNoteAddsThenRemovesTheLikeAndItsActivity()
        {
            var id = Noted();
            Noter.LikeNote(movie.Id, id, visitor.Identifier, true);
            Assert.Equal(new[] { visitor.Identifier }, MovieNote(id).Likes);
            Assert.Equal(new[] { visitor.Identifier }, Copy(visitor, id).Likes);
            // Liking also records one activity on the liker, carrying the note id and this noter's
            // type; unliking below clears it.
            Assert.Equal((id, NoterType), (visitor.Activities.Single().NoteId, visitor.Activities.Single().NoterType));

            Noter.LikeNote(movie.Id, id, visitor.Identifier, false);
            Assert.Empty(MovieNote(id).Likes);
            Assert.Empty(Copy(visitor, id).Likes);
            Assert.Empty(visitor.Activities);
        }

        [Fact]
        public void AddCommentToNotePutsItOnTheNoteAndTheCommentatorsCopy()
        {
            var id = Noted();
            var comment = Noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            Assert.Same(comment, Assert.Single(MovieNote(id).Comments));
            Assert.Same(comment, Assert.Single(Copy(visitor, id).Comments));
            // The commentator gets one activity carrying the new comment's id.
            Assert.Equal(comment.Id, Assert.Single(visitor.Activities).CommentId);
        }

        [Fact]
        public void RemoveCommentFromNoteTakesItFromBothSidesWithItsActivity()
        {
            var id = Noted();
            var comment = Noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            Noter.RemoveCommentFromNote(movie.Id, id, comment.Id);
            Assert.Empty(MovieNote(id).Comments);
            Assert.Empty(Copy(visitor, id).Comments);
            Assert.Empty(visitor.Activities);
        }

        [Fact]
        public void LikeCommentAddsTheLikerOnce()
        {
            var id = Noted();
            var comment = Noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            // Liking twice leaves one entry, and the returned comment object shows it, so it is
            // the stored comment itself.
            Noter.LikeComment(movie.Id, id, comment.Id, author.Identifier, true);
            Noter.LikeComment(movie.Id, id, comment.Id, author.Identifier, true);
            Assert.Equal(new[] { author.Identifier }, comment.Likes);
        }

        [Fact]
        public void AddCommentToCommentPutsTheReplyUnderItsParent()
        {
            var id = Noted();
            var comment = Noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            var reply = Noter.AddCommentToComment(movie.Id, id, comment.Id, author.Identifier, "thanks");
            var answer = Noter.AddCommentToComment(movie.Id, id, comment.Id, visitor.Identifier, "welcome");
            // Replies keep their order under the parent; each commentator's copy holds the parent
            // with that user's own reply, and the author's holds only the author's.
            Assert.Equal(new[] { reply, answer }, MovieNote(id).Comments.Single().Comments);
            Assert.Same(reply, Assert.Single(Copy(author, id).Comments.Single(a => a.Id == comment.Id).Comments));
            Assert.Contains(answer, Copy(visitor, id).Comments.Single().Comments);
        }

        [Fact]
        public void RemoveCommentFromCommentTakesTheReplyAway()
        {
            var id = Noted();
            var comment = Noter.AddCommentToNote(movie.Id, id, visitor.Identifier, "great");
            var reply = Noter.AddCommentToComment(movie.Id, id, comment.Id, author.Identifier, "thanks");
            Noter.RemoveCommentFromComment(movie.Id, id, comment.Id, reply.Id);
            // Removing an already removed reply is harmless.
            Noter.RemoveCommentFromComment(movie.Id, id, comment.Id, reply.Id);
            Assert.Empty(MovieNote(id).Comments.Single().Comments);
            Assert.Empty(Copy(author, id).Comments.Single(a => a.Id == comment.Id).Comments);

            // A reply placed straight on the stored comment, by a commentator who is not a stored
            // user, must still be removed.
            var departed = new LocalComment { Id = Guid.NewGuid(), Commentator = "departed" };
            comment.Comments.Add(departed);
            Noter.RemoveCommentFromComment(movie.Id, id, comment.Id, departed.Id);
            Assert.Empty(comment.Comments);
        }
    }
}
