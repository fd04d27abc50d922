/*
 * Marks whether an activity concerns an actor note or a category note.
 */
namespace Common.SharedObject
{
    public enum ElementNoterType
    {
        Actor,
        Category
    }
}
