/*
 * Contract for attaching a rating to a movie's category group.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters
{
    public interface IFilmEvaluatedItemAdder
    {
        void Build(EvaluatedElement element, EvaluatedItem item);
    }
}
