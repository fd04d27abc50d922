/*
 * Builds a movie-side rating with the given id, value and noter. Type stays Scenario, the enum
 * default, until FilmEvaluatedItemAdder sets it.
 */
using System;
using Common.SharedObject.Cinemas;

namespace Common.Factories
{
    public class EvaluateItemFactory : IEvaluateItemFactory
    {
        public EvaluatedItem Create(Guid id, double degree, string noter)
        {
            return new EvaluatedItem { Id = id, Note = degree, Noter = noter };
        }
    }
}
