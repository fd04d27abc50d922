/*
 * An actor's identity: an Id, which role lookups match on, and a Link.
 */
namespace Common.SharedObject.PersonBases
{
    public class ActorBase
    {
        public string Id { get; set; }
        public string Link { get; set; }
    }
}
