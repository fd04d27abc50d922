/*
 * Records a user's rating of an actor's role in a movie, plus the descriptions, likes and comments
 * attached to that rating. It keeps two copies in step: the role note held in the movie's actor
 * list, and the matching role entry under the user's own liked-movie record. Most operations find
 * the movie and the note through IEvaluatedItemFinder, change the movie-side object and save the
 * movie. They then reach the user-side copy through IMovieLikedAdderProvider and
 * IFilmRoleNoteAdderProvider, apply the same change and save the user. Some operations also write
 * an activity record through an updater resolved with the user as a constructor override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Users.Critics;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Conversations;
using Common.SharedObject;
using Common.Updaters.Activities;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;
using Common.Containers;

namespace Common.Notes
{
    /// <summary>
    /// Actor-role variant of MovieElementNoter. elementId in the overrides is the id of a note
    /// found among the notes of movie.Actors, not the id of an actor.
    /// </summary>
    public class MovieActorNoter : MovieElementNoter, IMovieActorNoter
    {

        /// <summary>
        /// Sets the caller's degree for one actor, who is found by actorLink; elementId is not
        /// read. It returns the user-side role entry, and that entry's Id becomes the note id on
        /// the movie side and in the activity record.
        /// </summary>
        public ElementBaseLiked Note(string noter, string entityId, Guid? elementId, int degree, string actorLink)
        {
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(noter);
            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            // A null Actors list and an unmatched link are handled alike: both end in the
            // exception below.
            var actor = movie.Actors?.FirstOrDefault(a => a.Link == actorLink);

            if (actor == null)
            {
                throw new Exception($"actor {actorLink} for  movie {entityId} does longer exist");
            }

            var visitorUserMovie = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLikedWithCreation(visitorUserMovie, actor);
            // Degree is set before IRoleLikedItemAdder receives roleLiked, so the adder already
            // sees the new value.
            roleLiked.Degree = degree;
            Container.Resolve<IRoleLikedItemAdder>().Build(visitorUserMovie, roleLiked);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            // Id.Value throws InvalidOperationException if the role entry has no Id. By this point
            // the user has already been saved.
            Container.Resolve<IFilmActorEvaluatedItemAdder>().Build(roleLiked.Id.Value, actor, degree, noter);

            // actor is an object inside movie.Actors, so whatever the evaluated-item adder
            // attached to it is persisted by this movie save.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            // The activity updater comes from the shared container in UnityContainerCommon rather
            // than Container, and the user is injected as its "user" constructor argument.
            UnityContainerCommon.GetContainer().Resolve<INoteOnMovieRoleUpdater>(GetUserParameter(user)).Add(movie.Id, roleLiked.Id.Value,
                user.Id);
            return roleLiked;
        }

        /// <summary>
        /// Sets the free-text comment of an existing role note, first on the movie copy and then on
        /// the user copy. A missing user, movie or note throws before anything changes.
        /// </summary>
        public override void AddDescriptionToNote(string noter, string entityId, Guid elementId, string description)
        {
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(noter);
            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            // FindRoleNote searches the notes of every actor of the movie for elementId; null
            // means no actor holds such a note.
            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }
            evaluatedItem.Comment = description;
            // The movie is saved before the user side is touched. If a later step throws, the
            // movie keeps the new description and the user copy does not.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            // GetResponse returns the actor owning the note. Only its Person.Id is copied into a
            // bare ActorBase, which acts as the actor key for GetRoleLiked together with the note
            // id.
            var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLiked(movieLiked, evaluatedItem.Id.Value, new ActorBase() { Id = response.Person.Id });
            roleLiked.Comment = description;
            Container.Resolve<IUserUpdater>().UpdateUser(user);
        }

        /// <summary>
        /// Adds the liker's like when toLike is true and removes it when false. The same
        /// IElementLikeBuilder is applied to the movie note and to the liker's own role entry.
        /// </summary>
        public override void LikeNote(string entityId, Guid elementId, string liker, bool toLike)
        {
            var elementLikeBuilder = Container.Resolve<IElementLikeBuilder>();
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);
            if (user == null)
            {
                throw new UserNotExistException(liker);
            }

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            // The movie copy changes first, and the movie is saved before the user-side entry is
            // located.
            elementLikeBuilder.BuildLike(evaluatedItem, liker, toLike);
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);


            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLiked(movieLiked, evaluatedItem.Id.Value, new ActorBase() { Id = response.Person.Id });

            elementLikeBuilder.BuildLike(roleLiked, liker, toLike);
            Container.Resolve<IUserUpdater>().UpdateUser(user);

            // Liking adds an activity keyed by movie, note and liker. Unliking removes it by note
            // id and liker, tagged ElementNoterType.Actor so only actor-note likes are matched.
            if (toLike)
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnMovieRoleNoteActivityUpdater>(GetUserParameter(user)).Add(movie.Id, elementId,
                    liker, user.Id);
            }
            else
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnMovieRoleNoteActivityUpdater>(GetUserParameter(user)).Remove(elementId, liker,
                    ElementNoterType.Actor);
            }
        }

        /// <summary>
        /// Adds a top-level comment to a role note. One newComment is built and passed to both
        /// AddComment calls, so the movie note and the commentator's role entry carry a comment
        /// with the same Id. That Id is returned and recorded in the activity.
        /// </summary>
        public override LocalComment AddCommentToNote(string entityId, Guid elementId, string commentator, string comment)
        {
            var commentBuilder = Container.Resolve<IElementCommentBuilder>();
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            var newComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);
            commentBuilder.AddComment(evaluatedItem, newComment);
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLiked(movieLiked, evaluatedItem.Id.Value, new ActorBase() { Id = response.Person.Id });
            commentBuilder.AddComment(roleLiked, newComment);
            Container.Resolve<IUserUpdater>().UpdateUser(user);

            // The activity stores the note's author (evaluatedItem.Noter) alongside the
            // commentator, linking the two users.
            UnityContainerCommon.GetContainer().Resolve<ICommentOnMovieRoleNoteUpdater>(GetUserParameter(user)).Add(newComment.Id, movie.Id,
                evaluatedItem.Id.Value, newComment.Commentator, evaluatedItem.Noter);

            return newComment;
        }

        /// <summary>
        /// Takes no acting user: the user-side copy is reached through the comment's Commentator,
        /// whose record received the mirror in AddCommentToNote. Only top-level comments of the
        /// note are searched, and an unknown commentId returns without any change.
        /// </summary>
        public override void RemoveCommentFromNote(string entityId, Guid elementId, Guid commentId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            var comment = evaluatedItem.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                return;
            }

            var commentBuilder = Container.Resolve<IElementCommentBuilder>();
            commentBuilder.RemoveComment(evaluatedItem, comment.Id);
            // The movie is saved before the user copy is handled, so the movie side is cleaned
            // even when the user side cannot be found.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);
            // Scans the commentator's existing movie entries directly instead of going through
            // IMovieLikedAdderProvider. If the user is gone or has no entry for this movie, only
            // the movie side changes.
            var movieLiked = user?.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == entityId);
            if (movieLiked != null)
            {
                var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
                // The user's role entry is matched by the actor's person id taken from the
                // movie-side note.
                var roleLiked = movieLiked.Roles?.FirstOrDefault(a => a.Actor?.Id == response.Person.Id);
                if (roleLiked != null)
                {
                    commentBuilder.RemoveComment(roleLiked, comment.Id);
                }
                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // The commentator is looked up again here, and passed to the updater that removes the
            // comment activity by commentId.
            var userComment = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);
            Container.Resolve<ICommentOnMovieRoleNoteUpdater>(GetUserParameter(userComment)).Remove(commentId);
        }

        /// <summary>
        /// Likes or unlikes a comment at any depth under the note. ICommentRecursiveFinder walks
        /// the reply tree to find it. The user-side mirror that gets changed is the one under the
        /// liker's record, not the commentator's.
        /// </summary>
        public override void LikeComment(string entityId, Guid elementId, Guid commentId, string liker, bool tolike)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new SeriesNotExistException(entityId);
            }

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(liker);
            if (user == null)
            {
                throw new UserNotExistException(liker);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            var commentNoteMovie = Container.Resolve<ICommentRecursiveFinder>().Find(evaluatedItem, commentId);
            if (commentNoteMovie == null)
            {
                throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(),
                    entityId,
                    commentId.ToString());
            }

            var elementLikeBuilder = Container.Resolve<IElementLikeBuilder>();
            elementLikeBuilder.BuildLike(commentNoteMovie, liker, tolike);
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLiked(movieLiked, evaluatedItem.Id.Value,
                new ActorBase() { Id = response.Person.Id });
            // ICommentAdderProvider maps the movie-side comment to its counterpart inside the
            // liker's role entry, so the like can be applied there as well.
            var comment = Container.Resolve<ICommentAdderProvider>().GetComment(roleLiked, commentNoteMovie);

            elementLikeBuilder.BuildLike(comment, liker, tolike);
            Container.Resolve<IUserUpdater>().UpdateUser(user);
        }

        /// <summary>
        /// Adds a reply under any comment in the note's tree. The reply is mirrored under the
        /// parent's counterpart in the commentator's role entry. This path writes no activity
        /// record.
        /// </summary>
        public override LocalComment AddCommentToComment(string entityId, Guid elementId, Guid commentId,
            string commentator, string comment)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }

            // newComment is created before the parent is checked. If the parent is missing, the
            // exception below discards it unused.
            var newComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);
            var commentBuilder = Container.Resolve<IElementCommentBuilder>();
            var commentNoteMovie = Container.Resolve<ICommentRecursiveFinder>().Find(evaluatedItem, commentId);
            if (commentNoteMovie == null)
            {
                throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(), entityId,
                    commentId.ToString());
            }

            commentBuilder.AddComment(commentNoteMovie, newComment);
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            var movieLiked = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);
            var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
            var roleLiked = Container.Resolve<IFilmRoleNoteAdderProvider>().GetRoleLiked(movieLiked, evaluatedItem.Id.Value,
                new ActorBase() { Id = response.Person.Id });

            // GetComment locates the parent's counterpart in the user's role entry, and the same
            // newComment is attached there so both sides share its Id.
            Container.Resolve<IElementCommentBuilder>().AddComment(Container.Resolve<ICommentAdderProvider>().GetComment(roleLiked, commentNoteMovie), newComment);
            Container.Resolve<IUserUpdater>().UpdateUser(user);

            return newComment;
        }

        /// <summary>
        /// Removes a direct reply of commentParentId; an unknown reply id returns without change.
        /// On the user side the parent is searched only among the top-level comments of the role
        /// entry. When the parent sits deeper in the tree, the user copy is left as it is.
        /// </summary>
        public override void RemoveCommentFromComment(string entityId, Guid elementId, Guid commentParentId,
            Guid commentId)
        {
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var evaluatedItem = Container.Resolve<IEvaluatedItemFinder>().FindRoleNote(movie.Actors, elementId);
            if (evaluatedItem == null)
            {
                throw new MovieRoleNoteNotExistException(elementId.ToString(), entityId);
            }

            var commentParentNote = Container.Resolve<ICommentRecursiveFinder>().Find(evaluatedItem, commentParentId);
            if (commentParentNote == null)
            {
                throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(), entityId,
                    commentParentId.ToString());
            }

            var comment = commentParentNote.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (comment == null)
            {
                return;
            }

            Container.Resolve<IElementCommentBuilder>().RemoveComment(commentParentNote, commentId);

            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);
            // As in RemoveCommentFromNote, the reply author's existing movie entry is used, and
            // nothing changes on the user side if there is none.
            var movieLiked = user?.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == entityId);

            if (movieLiked != null)
            {
                var response = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.Actors, elementId);
                var roleLiked = movieLiked.Roles?.FirstOrDefault(a => a.Actor?.Id == response.Person.Id);
                var commentParent = roleLiked?.Comments?.FirstOrDefault(a => a.Id == commentParentId);

                if (commentParent != null)
                {
                    Container.Resolve<IElementCommentBuilder>().RemoveComment(commentParent, comment.Id);
                }

                Container.Resolve<IUserUpdater>().UpdateUser(user);
            }

            // Unlike the other methods, the movie is saved last, after any user update.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
        }

        /// <summary>
        /// Builds a Unity ParameterOverride that supplies the given object for a constructor
        /// parameter named "user" when an updater or provider is resolved. The name must match that
        /// parameter in the registered type's constructor.
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
