/*
 * A movie, keyed by Id in MovieStore, with a Link matched by ItemLikedFinder, its actors and its
 * category ratings.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Cinemas
{
    public class Movie
    {
        public string Id { get; set; }
        public string Link { get; set; }
        public List<MovieActor> Actors { get; set; } = new List<MovieActor>();
        public LocalCritics LocalCritics { get; set; } = new LocalCritics();
    }
}
