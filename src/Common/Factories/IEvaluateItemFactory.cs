using System;
using Common.SharedObject.Cinemas;

namespace Common.Factories
{
    /// <summary>
    /// Contract for building a movie-side rating from an id, a value and a noter.
    /// </summary>
    public interface IEvaluateItemFactory
    {
        EvaluatedItem Create(Guid id, double degree, string noter);
    }
}
