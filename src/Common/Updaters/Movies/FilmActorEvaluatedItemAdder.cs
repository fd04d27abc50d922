/*
 * Adds or updates an actor's rating by id. It reuses the note with that id or appends a new one,
 * then overwrites its value and noter, so a second call with the same id replaces rather than
 * duplicates.
 */
using System;
using System.Linq;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Movies
{
    public class FilmActorEvaluatedItemAdder : IFilmActorEvaluatedItemAdder
    {
        public void Build(Guid id, MovieActor actor, double degree, string noter)
        {
            var note = actor.Notes.FirstOrDefault(a => a.Id == id);
            if (note == null)
            {
                note = new EvaluatedItem { Id = id };
                actor.Notes.Add(note);
            }

            note.Note = degree;
            note.Noter = noter;
        }
    }
}
