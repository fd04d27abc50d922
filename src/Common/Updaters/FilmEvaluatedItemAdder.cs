/*
 * Stamps a rating with its group's category and adds it to the group unless that same instance is
 * already there.
 */
using Common.SharedObject.Cinemas;

namespace Common.Updaters
{
    public class FilmEvaluatedItemAdder : IFilmEvaluatedItemAdder
    {
        public void Build(EvaluatedElement element, EvaluatedItem item)
        {
            item.Type = element.Type;
            if (!element.Items.Contains(item))
            {
                element.Items.Add(item);
            }
        }
    }
}
