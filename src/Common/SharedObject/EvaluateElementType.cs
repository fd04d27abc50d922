/*
 * Categories a movie can be rated on; Scenario is the default value.
 */
namespace Common.SharedObject
{
    public enum EvaluateElementType
    {
        Scenario,
        Music,
        Image
    }
}
