/*
 * Handles a user's notes on one category of a movie, and the likes, comments and replies attached
 * to them. Each operation looks up the user and the movie through providers resolved from
 * Container. It then edits two parallel copies of the same note: the movie's shared copy under
 * movie.LocalCritics, and a user's own copy inside that user's entry for the movie, matched by the
 * same Guid id. Both aggregates are saved through IMovieUpdater and IUserUpdater, and some
 * operations also add or remove an activity entry. Services tied to one user are resolved with the
 * ParameterOverride built by GetUserParameter.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Factories;
using Common.Mapper;
using Common.Mapper.ItemPageF;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters;
using Common.Updaters.Activities;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using System.Collections.Generic;
using Common.Core.Users.Critics;
using Unity;

namespace Common.Notes
{
    /// <summary>
    /// Category-level noter: the note's EvaluateElementType selects which evaluated element of the
    /// movie holds the shared copy of each note.
    /// </summary>
    public class MovieCategoryNoter : MovieElementNoter, IMovieCategoryNoter
    {
        //Note
        public ElementBaseLiked Note(string noter, string movieId, Guid? noteElementId, double degree, string pattern, EvaluateElementType type)
        {

            // Creates or updates the user's note on one category of the movie, then mirrors its
            // degree on the movie-side item that has the same id. The user copy is saved before
            // the movie side is touched, and a note activity is added last.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(noter);
            
            // Both lookups fail before anything is changed or saved.
            if (user == null)
            {
                throw new UserNotExistException(noter);
            }

     
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(movieId);
            if (movie == null)
            {
                throw new SeriesNotExistException(movieId);
            }

            
            // GetMovie returns this user's entry for the movie; the override binds the provider to
            // this user.
            var userMovie = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

            // Example: with noteElementId null and degree 3.5, the factory builds a note from 3.5,
            // pattern and type. With noteElementId set, the note with that id is found under
            // movie.Link, and pattern and type are not applied to it. The note's Id must be set by
            // the time Id.Value is read below, since that id links it to the movie-side item.
            var userElementNote = noteElementId == null
                ? Container.Resolve<IFilmItemLikedFactory>().Create(degree, pattern, type)
                : Container.Resolve<IItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(),GetUserParameter(user)).Find(movie.Link, noteElementId.Value);
           
            // Set in both branches so that a found note takes the new degree.
            userElementNote.Degree = degree;

            // Attaches the note to the user's movie entry; the user is saved right after, before
            // any movie-side work.
            Container.Resolve<IFilmLikedItemAdder>().Build(userMovie, userElementNote);
            Container.Resolve<IUserUpdater>().UpdateUser(user);

            // The movie's evaluated element for this category type, which holds the movie-side
            // items for that type.
            var evaluateElement = Container.Resolve<IFilmCategoryEvaluatedAddProvider>().Build(movie, type);


            // The movie-side item shares the user note's id: an existing one is reused, otherwise
            // a new one carries the id, degree and noter.
            var element = evaluateElement.Items?.FirstOrDefault(a=>a.Id==userElementNote.Id.Value)??
                                                       Container.Resolve<IEvaluateItemFactory>().Create(userElementNote.Id.Value,degree, noter);
             
            // Needed for the reuse branch, where the found item still holds the previous note.
            element.Note = degree;

            Container.Resolve<IFilmEvaluatedItemAdder>().Build(evaluateElement, element);
      
           Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

            // The activity stores the movie id, the note id and the user id.
            UnityContainerCommon.GetContainer().Resolve<INoteOnMovieCategoryActivityUpdater>( 
                 GetUserParameter(user)).Add(movie.Id,userElementNote.Id.Value, user.Id);


            return userElementNote;
        }


        //Note
        public override void AddDescriptionToNote(string identifier,string entityId, Guid elementId, string description)
        {
            
            // Sets description as the Comment on both copies of one category note. The user's copy
            // is found by movie id and elementId, and the movie item with that id is found inside
            // the evaluated element whose Type matches the user's note.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(identifier);
            if (user == null)
            {
                throw new UserNotExistException(identifier);
            }

            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);

            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            // A plain Exception is thrown when the user has no such note.
            var userElementNote = Container.Resolve<IUserMovieItemFinder>().Find(user, movie.Id, elementId) ?? throw new Exception($"impossible to find note {elementId} for movie {entityId}");
                
            userElementNote.Comment = description;

            // The user is saved before the movie-side lookups below, so if either of them throws,
            // the description is already stored on the user's copy but not on the movie.
            Container.Resolve<IUserUpdater>().UpdateUser(user);
            // The Type read from the user's note picks the evaluated element, so the item is
            // searched only under that one category.
            var elementEvaluate=  movie.LocalCritics.EvaluateElements.FirstOrDefault(a=>a.Type==userElementNote.Type)?? throw new Exception($"impossible to find {typeof(EvaluatedElement)} of type  {userElementNote.Type} for movie {entityId}");

            var noteOnCategoryMovie = elementEvaluate.Items?.FirstOrDefault(a => a.Id == elementId) ?? throw new Exception($"impossible to find note for {identifier} in  movie {entityId}");
                
            noteOnCategoryMovie.Comment = description;


            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);


          

        }


        public override void LikeNote(string entityId, Guid elementId, string liker, bool toLike)
        {

            // Sets or clears liker's like on the movie's category note and on the matching note in
            // the liker's own entry for this movie. It then adds or removes the like activity
            // according to toLike.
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


            // GetResponse looks up elementId in the movie's local critics; its Id and Type are
            // reused below to find the user-side note.
            var evaluateItem = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.LocalCritics, elementId);

            if (evaluateItem == null)
            {
                    throw new Exception($"element category note {elementId} for movie does longer exist");
            }

               

            elementLikeBuilder.BuildLike(evaluateItem, liker, toLike);
                
                

            // The movie is saved before the user-side note is looked up, so if that lookup throws,
            // the like stays on the movie only.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
               
            // user is the liker here, so this is the liker's entry for the movie, not necessarily
            // the noter's.
            var userMovie = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);


            var categoryNoteMovie = Container.Resolve<IFilmCategoryNoteAdderProvider>().GetItem(userMovie, evaluateItem.Id.Value, evaluateItem.Type);
                
            if (categoryNoteMovie == null)
            {
                    throw new Exception($"roleLiked {elementId} for movie {entityId}  does longer exist");
            }

                

            // The same builder applies the same toLike to the user-side copy.
            elementLikeBuilder.BuildLike(categoryNoteMovie, liker, toLike);
                
                

            Container.Resolve<IUserUpdater>().UpdateUser(user);
                
            // Add records the movie, note, liker and user id; Remove works from the note id and
            // liker, tagged as a Category note.
            if (toLike)
            {
             Container.Resolve<ILikeOnCategoryNoteActivityUpdater>( 
                     GetUserParameter(user)).Add(movie.Id, elementId, liker,user.Id);
            }
            else
            {
            Container.Resolve<ILikeOnCategoryNoteActivityUpdater>( 
                     GetUserParameter(user)).Remove(elementId, liker,ElementNoterType.Category);
            }
            

        }

        public override LocalComment AddCommentToNote(string entityId, Guid elementId, string commentator, string comment)
        {

            // Creates one comment, attaches it to the movie's category note and to the matching
            // note in the commentator's entry for the movie, then records a comment activity that
            // also carries the note's noter.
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


            // The note the comment will hang on; a null result throws.
            var categoryNoteMovie = Container.Resolve<IEvaluatedItemFinder>().FindCategoryNote(movie.LocalCritics, elementId);

            if (categoryNoteMovie == null)
            {
                throw new Exception($"element category note {elementId} for movie does longer exist");
            }

            // The same newComment instance is passed to both copies, and its Id is the one the
            // activity stores.
            var newComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

            commentBuilder.AddComment(categoryNoteMovie,newComment);

             // The movie is saved before the user side, so if the user-side note is missing, the
             // comment stays on the movie only.
             Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
               

            var userMovie =  Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

            // A second lookup of the same elementId, used only for its Type.
            var evaluateItem =  Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.LocalCritics, elementId);

            var categoryNoteUserMovie =  Container.Resolve<IFilmCategoryNoteAdderProvider>().GetItem(userMovie, categoryNoteMovie.Id.Value, evaluateItem.Type);
            if (categoryNoteUserMovie == null)
            {
                throw new Exception($"categoryNote {elementId} for movie {entityId}  does longer exist");
            }

            commentBuilder.AddComment(categoryNoteUserMovie,newComment);

             Container.Resolve<IUserUpdater>().UpdateUser(user);

            // The activity stores the comment id, movie id, user-side note id, commentator and the
            // noter of the movie-side note.
            UnityContainerCommon.GetContainer().Resolve<ICommentOnCategoryNoteUpdater>(
                 GetUserParameter(user)).Add(newComment.Id,movie.Id, categoryNoteUserMovie.Id.Value,newComment.Commentator,categoryNoteMovie.Noter);

            return newComment;



        }




        public override void RemoveCommentFromNote(string entityId, Guid elementId,Guid commentId)
        {


            // Removes a top-level comment from the movie's category note and from the
            // commentator's copy. No acting user is passed in; the commentator is read from the
            // comment itself. When no such comment exists, the method returns without changing
            // anything.
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);

            if (movie == null)
            {
                    throw new MovieNotExistException(entityId);
            }

            var categoryNoteMovie = Container.Resolve<IEvaluatedItemFinder>().FindCategoryNote(movie.LocalCritics,elementId);

            if (categoryNoteMovie == null)
            {
                throw new Exception($"element category note {elementId} for movie does longer exist");
            }

            // Only direct comments of the note are searched; a reply nested under another comment
            // is not matched, and the method returns.
            var comment = categoryNoteMovie.Comments?.FirstOrDefault(a => a.Id == commentId);

            if (comment == null)
            {
                return;
            }

            var elementCommentBuilder = Container.Resolve<IElementCommentBuilder>();
            elementCommentBuilder.RemoveComment(categoryNoteMovie,comment.Id);

      

            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

       
            // The commentator may not resolve; the null-conditional then skips the whole user
            // side.
            var userCommentator = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);

            // The entry is searched directly in the user's Movies elements by movie id; when none
            // matches, the user side is skipped.
            var userMovieCommentator = userCommentator?.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == entityId);

            if (userMovieCommentator != null)
            {
                // The user-side note is matched by the movie note's Id.
                var categoryNoteUserMovie = userMovieCommentator.LocalCritics?.Elements?.FirstOrDefault(a => a.Id == categoryNoteMovie.Id);

                if (categoryNoteUserMovie != null)
                {
                   
                        elementCommentBuilder.RemoveComment(categoryNoteUserMovie, comment.Id);
                    

                }

                // The user is saved even when the user-side note was not found.
                Container.Resolve<IUserUpdater>().UpdateUser(userCommentator);
            }


            // The commentator is looked up again only to bind the activity updater, which removes
            // the entry by commentId.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(comment.Commentator);

            UnityContainerCommon.GetContainer().Resolve<ICommentOnCategoryNoteUpdater>(               
                 GetUserParameter(user)).Remove(commentId);

        }



        public override void LikeComment(string entityId, Guid elementId, Guid commentId, string liker, bool tolike)
        {


            // Sets or clears a like on one comment under the category note, first on the movie and
            // then on the corresponding comment in the liker's copy. No activity is recorded here.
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

            var categoryNoteMovie = Container.Resolve<IEvaluatedItemFinder>().FindCategoryNote(movie.LocalCritics, elementId);

            if (categoryNoteMovie == null)
            {
                throw new Exception($"element category note {elementId} for movie does longer exist");
            }

            // A missing comment throws CommentMovieRoleNoteCriticNotExistException with the note,
            // movie and comment ids.
            var comment = Container.Resolve<ICommentRecursiveFinder>().Find(categoryNoteMovie, commentId);
            if (comment == null)
            {
                throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(),entityId,commentId.ToString()) ;

            }

            var elementLikeBuilder = Container.Resolve<IElementLikeBuilder>();
                elementLikeBuilder.BuildLike(comment, liker, tolike);
            

            // The movie is saved before the user side is resolved.
            Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
                

            // The liker's entry for the movie, bound through the override.
            var userMovie = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

         
            var evaluatedItemFilm = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.LocalCritics, elementId);

            var categoryNoteUserMovie = Container.Resolve<IFilmCategoryNoteAdderProvider>().GetItem(userMovie, categoryNoteMovie.Id.Value,
                    evaluatedItemFilm.Type);

            // GetComment maps the movie-side comment to its counterpart in the user's note, which
            // then takes the same like.
            var commentNoteUserMovie = Container.Resolve<ICommentAdderProvider>().GetComment(categoryNoteUserMovie, comment);

            elementLikeBuilder.BuildLike(commentNoteUserMovie, liker, tolike);

                


            Container.Resolve<IUserUpdater>().UpdateUser(user);
               
        }

        public override LocalComment AddCommentToComment(string entityId, Guid elementId, Guid commentId, string commentator, string comment)
        {
            // Adds a reply under an existing comment of a category note on the movie, then under
            // the counterpart comment in the commentator's copy. The movie is saved first and the
            // user last.
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);

            if (movie == null)
            {
                throw new MovieNotExistException(entityId);
            }

            var categoryNoteMovie = Container.Resolve<IEvaluatedItemFinder>().FindCategoryNote(movie.LocalCritics, elementId);

            if (categoryNoteMovie == null)
            {
                throw new Exception($"element category note {elementId} for movie does longer exist");
            }
            // The user check comes after the note lookup, so a missing movie or note is reported
            // before a missing user.
            var user = Container.Resolve<IUserProvider>().GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }
          

            // Created before the parent comment is checked; if the parent is missing, the new
            // comment is discarded by the throw.
            var newComment = Container.Resolve<ICommentFactory>().CreateComment(commentator, comment);

              var elementCommentBuilder= Container.Resolve<IElementCommentBuilder>();


            var commentNoteMovie = Container.Resolve<ICommentRecursiveFinder>().Find(categoryNoteMovie, commentId);

            if (commentNoteMovie == null)
            {
                
                    throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(),entityId,commentId.ToString()) ;

            }

            elementCommentBuilder.AddComment(commentNoteMovie, newComment);

              Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString())
                .Update(movie);

              
              var userMovie = Container.Resolve<IMovieLikedAdderProvider>(GetUserParameter(user)).GetMovie(movie);

            // A second lookup of elementId, used only for its Type.
            var evaluateItemFilm = Container.Resolve<IEvaluatedItemFinder>().GetResponse(movie.LocalCritics, elementId);

              var categoryNoteUserMovie  = Container.Resolve<IFilmCategoryNoteAdderProvider>().GetItem(userMovie, categoryNoteMovie.Id.Value, evaluateItemFilm.Type);

            // GetComment finds the parent's counterpart in the user's note, and the same
            // newComment is added beneath it.
            Container.Resolve<IElementCommentBuilder>().AddComment(Container.Resolve<ICommentAdderProvider>().GetComment(categoryNoteUserMovie, commentNoteMovie), newComment);

              Container.Resolve<IUserUpdater>().UpdateUser(user);


         



            return newComment;


        }



        public override void RemoveCommentFromComment(string entityId, Guid elementId, Guid commentParentId,Guid commentId)
        {

            // Removes reply commentId from parent commentParentId on the movie note and from the
            // commentator's copy. The user is saved before the movie here, the reverse of the
            // other methods.
            var movie = Container.Resolve<IMoviesProvider>().GetMovieById(entityId);
            if (movie == null)
            {
                    throw new MovieNotExistException(entityId);
            }

            var categoryNoteMovie =  Container.Resolve<IEvaluatedItemFinder>().FindCategoryNote(movie.LocalCritics,elementId);
            if (categoryNoteMovie == null)
            {
                throw new Exception($"element category note {elementId} for movie does longer exist");
            }

            //remove comment
            var commentParentNote = Container.Resolve<ICommentRecursiveFinder>().Find(categoryNoteMovie,commentParentId);
            if (commentParentNote == null)
            {

                throw new CommentMovieRoleNoteCriticNotExistException(elementId.ToString(),entityId,commentParentId.ToString()) ;

            }

            // The parent is found through ICommentRecursiveFinder, but the reply must be its
            // direct child; otherwise the method returns without changing anything.
            var commentComment = commentParentNote.Comments?.FirstOrDefault(a => a.Id == commentId);
            if (commentComment == null)
            {
                return;
            }

            var elementCommentBuilder =  Container.Resolve<IElementCommentBuilder>();
                // The removal is made in memory only; the movie is saved at the end.
                elementCommentBuilder.RemoveComment(commentParentNote, commentId);

 
            var userCommentator =  Container.Resolve<IUserProvider>().GetUserByIdentifier(commentComment.Commentator);

            var userMovieCommentator = userCommentator?.Movies.Elements.FirstOrDefault(a => a.Movie?.Id == entityId);

            if (userMovieCommentator != null)
            {
                var categoryNoteUserMovie = userMovieCommentator.LocalCritics?.Elements?.FirstOrDefault(a => a.Id == categoryNoteMovie.Id);

                if (categoryNoteUserMovie != null)
                {
                    // On the user side, the parent is searched only among the note's direct
                    // comments, so when the parent is itself a reply it is not found and the user
                    // copy keeps the reply.
                    var commentParentUserMovieCommentator = categoryNoteUserMovie.Comments?.FirstOrDefault(a => a.Id == commentParentId);

                    if (commentParentUserMovieCommentator != null)
                    {

                            elementCommentBuilder.RemoveComment(commentParentUserMovieCommentator, commentComment.Id);
 
                    }

                }


                // The commentator is saved whenever their movie entry exists, even if nothing was
                // removed from it.
                Container.Resolve<IUserUpdater>().UpdateUser(userCommentator);
            }

              // Saved last, so the movie-side removal is stored only if the user side completes
              // without throwing.
              Container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);

        }

        /// <summary>
        /// Builds a Unity ParameterOverride that supplies the given object for a constructor
        /// parameter named user when a service is resolved. It is used for the movie-entry
        /// provider, the item finder and the activity updaters.
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }

    }
}
