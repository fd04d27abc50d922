/*
 * Keeps a user's activity log. Each Add writes one Activity describing a note, like or comment on
 * an actor or category note, and each Remove deletes matching like or comment entries; every
 * change is followed by saving the user through IUserUpdater. The Add methods are implemented
 * explicitly, so each interface's Add sets its own Type and NoterType. Remove(Guid) implements
 * Remove for both comment interfaces, and the three-argument Remove does so for
 * ILikeOnCategoryNoteActivityUpdater.
 */
using System;
using Common.Core.Users;
using Common.SharedObject;
using Common.Updaters.Users;

namespace Common.Updaters.Activities
{
    public class ActivityUpdater : INoteOnMovieRoleUpdater, INoteOnMovieCategoryActivityUpdater,
        ILikeOnMovieRoleNoteActivityUpdater, ILikeOnCategoryNoteActivityUpdater,
        ICommentOnMovieRoleNoteUpdater, ICommentOnCategoryNoteUpdater
    {
        /// <summary>
        /// These strings are stored in Activity.Type and matched again by the Remove filters, so
        /// changing one leaves entries written with the old value unmatched.
        /// </summary>
        private const string NoteType = "Note";
        private const string LikeType = "Like";
        private const string CommentType = "Comment";

        /// <summary>
        /// Every entry goes to this user's Activities, whatever userId is passed to Add.
        /// </summary>
        private readonly User user;
        private readonly IUserUpdater userUpdater;

        public ActivityUpdater(User user, IUserUpdater userUpdater)
        {
            this.user = user;
            this.userUpdater = userUpdater;
        }

        void INoteOnMovieRoleUpdater.Add(string movieId, Guid noteId, string userId)
        {
            Record(new Activity { Type = NoteType, NoterType = ElementNoterType.Actor, MovieId = movieId, NoteId = noteId, UserId = userId });
        }

        void INoteOnMovieCategoryActivityUpdater.Add(string movieId, Guid noteId, string userId)
        {
            Record(new Activity { Type = NoteType, NoterType = ElementNoterType.Category, MovieId = movieId, NoteId = noteId, UserId = userId });
        }

        void ILikeOnMovieRoleNoteActivityUpdater.Add(string movieId, Guid noteId, string liker, string userId)
        {
            Record(new Activity { Type = LikeType, NoterType = ElementNoterType.Actor, MovieId = movieId, NoteId = noteId, Liker = liker, UserId = userId });
        }

        void ILikeOnCategoryNoteActivityUpdater.Add(string movieId, Guid noteId, string liker, string userId)
        {
            Record(new Activity { Type = LikeType, NoterType = ElementNoterType.Category, MovieId = movieId, NoteId = noteId, Liker = liker, UserId = userId });
        }

        /// <summary>
        /// Comment activities record the commentator and the noter but leave UserId and Liker null.
        /// </summary>
        void ICommentOnMovieRoleNoteUpdater.Add(Guid commentId, string movieId, Guid noteId, string commentator, string noter)
        {
            Record(new Activity { Type = CommentType, NoterType = ElementNoterType.Actor, MovieId = movieId, NoteId = noteId, CommentId = commentId, Commentator = commentator, Noter = noter });
        }

        void ICommentOnCategoryNoteUpdater.Add(Guid commentId, string movieId, Guid noteId, string commentator, string noter)
        {
            Record(new Activity { Type = CommentType, NoterType = ElementNoterType.Category, MovieId = movieId, NoteId = noteId, CommentId = commentId, Commentator = commentator, Noter = noter });
        }

        /// <summary>
        /// Removes every like entry for that note, liker and note kind; the user is saved even when
        /// nothing matched.
        /// </summary>
        public void Remove(Guid noteId, string liker, ElementNoterType noterType)
        {
            user.Activities.RemoveAll(a => a.Type == LikeType && a.NoteId == noteId && a.Liker == liker && a.NoterType == noterType);
            userUpdater.UpdateUser(user);
        }

        /// <summary>
        /// Matches on CommentId alone, so it clears comment entries with that id on both actor and
        /// category notes. Note and like entries have a null CommentId and never match.
        /// </summary>
        public void Remove(Guid commentId)
        {
            user.Activities.RemoveAll(a => a.Type == CommentType && a.CommentId == commentId);
            userUpdater.UpdateUser(user);
        }

        /// <summary>
        /// Each Add appends and then saves. With the container's UserStore, saving replaces the
        /// entry stored under the user's Identifier.
        /// </summary>
        private void Record(Activity activity)
        {
            user.Activities.Add(activity);
            userUpdater.UpdateUser(user);
        }
    }
}
