/*
 * Builds the program's single dependency container on first request and hands the same instance to
 * every caller, including the noters through MovieElementNoter. The two in-memory stores are
 * created once and registered as instances. The providers, finders, factories and activity
 * updaters are registered as types, so Unity builds a new one per resolution and injects its
 * constructor dependencies.
 */
using System;
using Common.Factories;
using Common.Mapper;
using Common.Mapper.ItemPageF;
using Common.Notes;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.Updaters;
using Common.Updaters.Activities;
using Common.Updaters.Movies;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;

namespace Common.Containers
{
    public static class UnityContainerCommon
    {
        /// <summary>
        /// Lazy runs Build only once, on the first GetContainer call; by default, concurrent first
        /// calls wait for that single build.
        /// </summary>
        private static readonly Lazy<IUnityContainer> Container = new Lazy<IUnityContainer>(Build);

        public static IUnityContainer GetContainer()
        {
            return Container.Value;
        }

        private static IUnityContainer Build()
        {
            var container = new UnityContainer();

            // One MovieStore serves as both provider and updater, so a movie saved through
            // IMovieUpdater is what IMoviesProvider returns.
            var movieStore = new MovieStore();
            container.RegisterInstance<IMoviesProvider>(movieStore);
            // This is a named registration: only a Resolve with "Normal" finds this updater, and
            // an unnamed lookup does not match it.
            container.RegisterInstance<IMovieUpdater>(EntityUpdaterType.Normal.ToString(), movieStore);
            // UserStore likewise backs both user interfaces, without a name.
            var userStore = new UserStore();
            container.RegisterInstance<IUserProvider>(userStore);
            container.RegisterInstance<IUserUpdater>(userStore);

            container.RegisterType<IMovieActorNoter, MovieActorNoter>();
            container.RegisterType<IMovieLikedAdderProvider, MovieLikedAdderProvider>();
            container.RegisterType<IFilmRoleNoteAdderProvider, FilmRoleNoteAdderProvider>();
            container.RegisterType<IRoleLikedItemAdder, RoleLikedItemAdder>();
            container.RegisterType<IFilmActorEvaluatedItemAdder, FilmActorEvaluatedItemAdder>();
            container.RegisterType<IEvaluatedItemFinder, EvaluatedItemFinder>();
            container.RegisterType<IElementLikeBuilder, ElementLikeBuilder>();
            container.RegisterType<IElementCommentBuilder, ElementCommentBuilder>();
            container.RegisterType<ICommentFactory, CommentFactory>();
            container.RegisterType<ICommentRecursiveFinder, CommentRecursiveFinder>();
            container.RegisterType<ICommentAdderProvider, CommentAdderProvider>();
            // ActivityUpdater is registered under six interfaces. Because these are type
            // registrations, each resolve builds its own instance.
            container.RegisterType<INoteOnMovieRoleUpdater, ActivityUpdater>();
            container.RegisterType<ILikeOnMovieRoleNoteActivityUpdater, ActivityUpdater>();
            container.RegisterType<ICommentOnMovieRoleNoteUpdater, ActivityUpdater>();

            container.RegisterType<IMovieCategoryNoter, MovieCategoryNoter>();
            container.RegisterType<IFilmItemLikedFactory, FilmItemLikedFactory>();
            // Registered under a name, so it must be resolved with
            // ItemLikedFinderType.UserMovieItem.ToString().
            container.RegisterType<IItemLikedFinder, ItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString());
            container.RegisterType<IUserMovieItemFinder, UserMovieItemFinder>();
            container.RegisterType<IFilmLikedItemAdder, FilmLikedItemAdder>();
            container.RegisterType<IFilmCategoryEvaluatedAddProvider, FilmCategoryEvaluatedAddProvider>();
            container.RegisterType<IEvaluateItemFactory, EvaluateItemFactory>();
            container.RegisterType<IFilmEvaluatedItemAdder, FilmEvaluatedItemAdder>();
            container.RegisterType<IFilmCategoryNoteAdderProvider, FilmCategoryNoteAdderProvider>();
            container.RegisterType<INoteOnMovieCategoryActivityUpdater, ActivityUpdater>();
            container.RegisterType<ILikeOnCategoryNoteActivityUpdater, ActivityUpdater>();
            container.RegisterType<ICommentOnCategoryNoteUpdater, ActivityUpdater>();

            return container;
        }
    }
}
