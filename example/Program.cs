/*
 * Runs a sample scenario through the shared container. A movie with two actors is saved in the
 * movie store and three users in the user store. The actor and category noters then record notes,
 * a description, a like and comments. Finally the movie's ratings and each user's ratings and
 * activity log are printed. Print walks an element's likes and its comment tree recursively,
 * adding two spaces of indent per reply level.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Users;
using Common.Notes;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Common.Updaters.Movies;
using Common.Updaters.Users;
using Unity;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var container = UnityContainerCommon.GetContainer();
            var movie = new Movie { Id = "alien-1979", Link = "alien" };
            movie.Actors.Add(new MovieActor { Link = "ripley", Person = new ActorBase { Id = "sigourney-weaver" } });
            movie.Actors.Add(new MovieActor { Link = "dallas", Person = new ActorBase { Id = "tom-skerritt" } });
            // The movie updater is registered under the name "Normal", so it has to be resolved
            // with that same name.
            container.Resolve<IMovieUpdater>(EntityUpdaterType.Normal.ToString()).Update(movie);
            // Each user gets Id "<name>-id" and Identifier "<name>". The user store keys users by
            // Identifier, and the names passed to the noters below are these Identifier values.
            var users = new[] { "alice", "bob", "carol" }.Select(a => new User { Id = a + "-id", Identifier = a }).ToList();
            // Resolve runs once here and yields the store instance; UpdateUser is then called for
            // each user in list order.
            users.ForEach(container.Resolve<IUserUpdater>().UpdateUser);

            var actorNoter = container.Resolve<IMovieActorNoter>();
            // Id is nullable, so .Value throws InvalidOperationException if Note returns an
            // element without an id. The Guid then addresses this note in every later call.
            var role = actorNoter.Note("alice", movie.Id, null, 8, "ripley").Id.Value;
            actorNoter.AddDescriptionToNote("alice", movie.Id, role, "A fierce Ripley.");
            actorNoter.LikeNote(movie.Id, role, "bob", true);
            var comment = actorNoter.AddCommentToNote(movie.Id, role, "carol", "Her best role.");
            actorNoter.AddCommentToComment(movie.Id, role, comment.Id, "alice", "Thank you!");
            var reply = actorNoter.AddCommentToComment(movie.Id, role, comment.Id, "bob", "Agreed.");
            // The parent comment id comes first, then the id of the reply to drop.
            actorNoter.RemoveCommentFromComment(movie.Id, role, comment.Id, reply.Id);

            var categoryNoter = container.Resolve<IMovieCategoryNoter>();
            var music = categoryNoter.Note("bob", movie.Id, null, 7.5, "score", EvaluateElementType.Music).Id.Value;
            categoryNoter.AddCommentToNote(movie.Id, music, "alice", "Eerie and perfect.");

            Console.WriteLine($"movie {movie.Id}:");
            movie.Actors.ForEach(a => a.Notes.ForEach(n => Print($"{a.Link}: {n.Note} by {n.Noter}, \"{n.Comment}\"", n, "  ")));
            movie.LocalCritics.EvaluateElements.ForEach(e => e.Items.ForEach(n => Print($"{e.Type}: {n.Note} by {n.Noter}", n, "  ")));
            foreach (var user in users)
            {
                Console.WriteLine($"{user.Identifier}:");
                user.Movies.Elements.ForEach(m => m.Roles.ForEach(r => Print($"role of {r.Actor.Id}: {r.Degree}", r, "  ")));
                user.Movies.Elements.ForEach(m => m.LocalCritics.Elements.ForEach(i => Print($"{i.Type}: {i.Degree}", i, "  ")));
                user.Activities.ForEach(a => Console.WriteLine($"  activity: {a.Type} on {a.NoterType} note of movie {a.MovieId}"));
            }
        }

        /// <summary>
        /// A note prints at two spaces, a comment on it at four, and a reply to that comment at
        /// six.
        /// </summary>
        private static void Print(string line, ElementBase element, string indent)
        {
            Console.WriteLine($"{indent}{line}, liked by [{string.Join(", ", element.Likes)}]");
            foreach (var comment in element.Comments)
            {
                Print($"{comment.Commentator}: \"{comment.Text}\"", comment, indent + "  ");
            }
        }
    }
}
