/*
 * A user's rating of an actor's role, pointing at the rated actor.
 */
using Common.SharedObject.PersonBases;

namespace Common.Core.Users.Critics
{
    public class RoleLiked : ElementBaseLiked
    {
        public ActorBase Actor { get; set; }
    }
}
