/*
 * Runs the shared noter tests against the category noter and adds its own tests for noting,
 * descriptions and refused input. Notes are Music items: the movie keeps them under the Music
 * entry of its LocalCritics evaluate elements, and the noter's copy is the Music element with the
 * same id in the LocalCritics of the user's only movie element.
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
    public class MovieCategoryNoterTests : NoterJobTests
    {
        private readonly IMovieCategoryNoter noter = UnityContainerCommon.GetContainer().Resolve<IMovieCategoryNoter>();

        protected override IMovieElementNoter Noter => noter;
        protected override ElementNoterType NoterType => ElementNoterType.Category;

        protected override Guid Noted()
        {
            // Each call notes Music with degree 7.5 and the label "score".
            return noter.Note(author.Identifier, movie.Id, null, 7.5, "score", EvaluateElementType.Music).Id.Value;
        }

        protected override EvaluatedItem MovieNote(Guid id)
        {
            return movie.LocalCritics.EvaluateElements.Single(a => a.Type == EvaluateElementType.Music).Items.Single(a => a.Id == id);
        }

        protected override ElementBaseLiked Copy(User user, Guid id)
        {
            return user.Movies.Elements.Single().LocalCritics.Elements.Single(a => a.Id == id && a.Type == EvaluateElementType.Music);
        }

        [Fact]
        public void NoteRecordsTheItemOnTheMovieAndTheNoterThenUpdatesItById()
        {
            var item = noter.Note(author.Identifier, movie.Id, null, 7.5, "score", EvaluateElementType.Music);
            Assert.Same(item, Copy(author, item.Id.Value));
            Assert.Equal((7.5, 7.5), (item.Degree, MovieNote(item.Id.Value).Note));
            // The first note records one activity on the author, carrying the note's id.
            Assert.Equal(item.Id, Assert.Single(author.Activities).NoteId);

            // Passing the existing id updates that same object in place, so both the returned item
            // and the movie note now read 9.
            var again = noter.Note(author.Identifier, movie.Id, item.Id, 9, "score", EvaluateElementType.Music);
            Assert.Same(item, again);
            Assert.Equal((9.0, 9.0), (item.Degree, MovieNote(item.Id.Value).Note));
        }

        [Fact]
        public void AddDescriptionToNoteSetsTheCommentOnBothSides()
        {
            var id = Noted();
            noter.AddDescriptionToNote(author.Identifier, movie.Id, id, "haunting");
            Assert.Equal("haunting", Copy(author, id).Comment);
            Assert.Equal("haunting", MovieNote(id).Comment);
        }

        [Fact]
        public void UnknownUserMovieNoteOrCommentIsRefused()
        {
            var id = Noted();
            // Each call aims one bad value at a different check: an unknown commentator, entity or
            // parent comment, or an unknown note id, which must throw exactly Exception since
            // Assert.Throws does not accept subclasses.
            Assert.Throws<UserNotExistException>(() => noter.AddCommentToNote(movie.Id, id, "nobody", "great"));
            Assert.Throws<SeriesNotExistException>(() => noter.Note(author.Identifier, "none", null, 7.5, "score", EvaluateElementType.Music));
            Assert.Throws<MovieNotExistException>(() => noter.AddDescriptionToNote(author.Identifier, "none", id, "haunting"));
            Assert.Throws<Exception>(() => noter.LikeNote(movie.Id, Guid.NewGuid(), visitor.Identifier, true));
            Assert.Throws<CommentMovieRoleNoteCriticNotExistException>(() => noter.AddCommentToComment(movie.Id, id, Guid.NewGuid(), visitor.Identifier, "thanks"));
        }
    }
}
