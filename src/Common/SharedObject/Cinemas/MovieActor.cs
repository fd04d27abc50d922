/*
 * An actor's role in a movie: the role Link, the person, and the ratings given to this role.
 */
using System.Collections.Generic;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Cinemas
{
    public class MovieActor
    {
        public string Link { get; set; }
        public ActorBase Person { get; set; }
        public List<EvaluatedItem> Notes { get; set; } = new List<EvaluatedItem>();
    }
}
