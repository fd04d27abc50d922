/*
 * Finds a note by Id, either among a list of actors' notes or among a critics object's evaluated
 * items, returning the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Notes
{
    public class EvaluatedItemFinder : IEvaluatedItemFinder
    {
        public EvaluatedItem FindRoleNote(List<MovieActor> actors, Guid id)
        {
            // Actors are searched in list order, so if Ids repeat, the earliest actor's note wins.
            return actors.SelectMany(a => a.Notes).FirstOrDefault(a => a.Id == id);
        }

        public MovieActor GetResponse(List<MovieActor> actors, Guid id)
        {
            // Returns the actor that owns the note, not the note itself.
            return actors.FirstOrDefault(a => a.Notes.Any(n => n.Id == id));
        }

        public EvaluatedItem FindCategoryNote(LocalCritics localCritics, Guid id)
        {
            return localCritics.EvaluateElements.SelectMany(a => a.Items).FirstOrDefault(a => a.Id == id);
        }

        public EvaluatedItem GetResponse(LocalCritics localCritics, Guid id)
        {
            return FindCategoryNote(localCritics, id);
        }
    }
}
