/*
 * Contract for looking up evaluated items by Id among movie actors or local critics.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Updaters.Notes
{
    public interface IEvaluatedItemFinder
    {
        EvaluatedItem FindRoleNote(List<MovieActor> actors, Guid id);
        /// <summary>
        /// Yields the actor that holds the matching note, not the note.
        /// </summary>
        MovieActor GetResponse(List<MovieActor> actors, Guid id);
        EvaluatedItem FindCategoryNote(LocalCritics localCritics, Guid id);
        EvaluatedItem GetResponse(LocalCritics localCritics, Guid id);
    }
}
